/*
 * Wraps the state string of a deleted item, read from JSON; ToString returns it unchanged.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
	public class DeletedProperties
	{
		private readonly string state;

		public string State
		{
			get { return state; }
		}

		public DeletedProperties()
		{
		}

		internal DeletedProperties(JsonObject jsonObject)
		{
			state = jsonObject.GetStringValue("state");			
		}

		public override string ToString()
		{
			// Returns null when no state was set.
			return state;
		}
	}
}
