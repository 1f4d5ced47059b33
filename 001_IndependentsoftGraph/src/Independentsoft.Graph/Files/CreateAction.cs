/*
 * Marks a create action; it holds no data and reads no JSON.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
	public class CreateAction
	{
		public CreateAction()
		{
		}

		internal CreateAction(JsonObject jsonObject)
		{
		}
	}
}
