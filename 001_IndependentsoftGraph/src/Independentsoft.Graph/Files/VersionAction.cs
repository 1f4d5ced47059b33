using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class VersionAction
    {
        private readonly string _newVersion = null;
        /// <summary>
        /// If the restore was successful, this property contains the ID of the new version created.
        /// </summary>
        public string NewVersion
        {
            get { return _newVersion; }
        }

        /// <summary>
		/// Creates a new VersionAction instance.
		/// </summary> 
        public VersionAction()
        {
        }

        /// <summary>
        /// Only newVersion is read, and NewVersion stays null on an instance made with the public
        /// constructor.
        /// </summary>
        internal VersionAction(JsonObject jsonObject)
        {
            _newVersion = jsonObject.GetStringValue("newVersion");
        }

    }
}
