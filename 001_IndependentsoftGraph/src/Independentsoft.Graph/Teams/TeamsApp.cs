/*
 * Holds a Teams app's id, names and distribution method, read from a parsed JsonObject or set by
 * hand, and writes them back as a creation body.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamsApp : ICreatable
    {
        /// <summary>
        /// Id is set only by the JSON constructor, so an instance built with the public constructor
        /// keeps a null Id.
        /// </summary>
        public string Id { get { return id; } }
        public string ExternalId;
        public string DisplayName;
        public TeamsAppDistributionMethod DistributionMethod;

        private readonly string id;

        public TeamsApp()
        {

        }

        internal TeamsApp(JsonObject jsonObject)
        {
			id = jsonObject.GetStringValue("id");
			ExternalId = jsonObject.GetStringValue("externalId");
			DisplayName = jsonObject.GetStringValue("displayName");

			string distributionMethodValue = jsonObject.GetStringValue("distributionMethod");

			if (distributionMethodValue != null)
			{
				DistributionMethod = EnumUtil.ParseTeamsAppDistributionMethod(distributionMethodValue);
			}
		}

        /// <summary>
        /// This is an explicit interface implementation, so callers reach it only through
        /// ICreatable. It writes all four properties in one expression and trims the trailing
        /// comma.
        /// </summary>
        string ICreatable.ToCreateJson()
        {
            return "{" + (JsonWriter.StringProperty("id", id) + JsonWriter.StringProperty("externalId", ExternalId) + JsonWriter.StringProperty("displayName", DisplayName) + JsonWriter.StringProperty("distributionMethod", EnumUtil.FormatTeamsAppDistributionMethod(DistributionMethod))).TrimEnd(',') + "}";
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
