using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    /// <summary>
    /// Holds a workbook session's identifier and whether the session keeps its changes, both read
    /// from JSON. The values are read-only, so an instance from the public constructor has a null
    /// Id and PersistChanges false.
    /// </summary>
    public class WorkbookSessionInfo
    {
        private readonly string id;
        private readonly bool persistChanges;

        public WorkbookSessionInfo()
        {
        }

        internal WorkbookSessionInfo(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            persistChanges = jsonObject.GetBooleanValue("persistChanges");
        }

        public string Id
        {
            get
            {
                return id;
            }
        }

        public bool PersistChanges
        {
            get
            {
                return persistChanges;
            }
        }
    }
}
