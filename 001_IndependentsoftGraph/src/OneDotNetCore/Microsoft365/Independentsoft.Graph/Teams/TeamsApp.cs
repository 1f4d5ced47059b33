using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamsApp
    {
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
				DistributionMethod = TeamsAppDistributionMethodUtility.Parse(distributionMethodValue);
			}
		}

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
