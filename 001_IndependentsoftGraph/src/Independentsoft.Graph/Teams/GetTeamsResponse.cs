/*
 * Wraps one page of a teams listing: the "value" array parsed into Team objects, plus the
 * @odata.nextLink string for fetching the next page.
 */
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class GetTeamsResponse
    {
		public string NextLink { get { return nextLink; } }
		public IList<Team> Teams { get { return teams; } }

		private readonly string nextLink;
		private readonly IList<Team> teams = new List<Team>();

		/// <summary>
		/// Leaves NextLink null and Teams empty.
		/// </summary>
		public GetTeamsResponse()
		{
		}

		internal GetTeamsResponse(JsonObject parameters)
		{
			nextLink = parameters.GetStringValue("@odata.nextLink");
			
			foreach (JsonObject item in parameters.GetArrayValues("value"))
			{
				Teams.Add(new Team(item));
			}
		}
		
	}
}
