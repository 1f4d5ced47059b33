/*
 * Read-only record built from a parsed JSON object, taking its name from "name" and its object
 * type from "objectType".
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
	public class DeleteAction
	{
		private readonly string name;
		private readonly DeleteActionObjectType objectType;

		public string Name
		{
			get { return name; }
		}

		public DeleteActionObjectType ObjectType
		{
			get { return objectType; }
		}

		public DeleteAction()
		{
		}

		internal DeleteAction(JsonObject jsonObject)
		{
			name = jsonObject.GetStringValue("name");
			string objectTypeText = jsonObject.GetStringValue("objectType");

			// Without objectType, the enum keeps its default value.
			if (objectTypeText != null)
			{
				objectType = EnumUtil.ParseDeleteActionObjectType(objectTypeText);
			}
		}
	}
}
