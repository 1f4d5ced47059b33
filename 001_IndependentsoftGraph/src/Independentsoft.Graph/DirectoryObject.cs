using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents an Azure Active Directory object. 
    /// The directoryObject type is the base type for many other directory entity types.
    ///</summary>
    public class DirectoryObject
    {
        /// <summary>
        /// The unique identifier for the directory object (inherited from directoryObject). 
        /// Inherited from directoryObject. Read-only.
        ///</summary>
        public string Id;

		public DirectoryObject()
        {
        }

        internal DirectoryObject(JsonObject node)
        {
            Id = node.GetStringValue("id");
        }

		/// <summary>
		/// Returns Id unchanged, so null for an instance built with the parameterless constructor
		/// or before Id is set.
		/// </summary>
		public override string ToString()
        {
            return Id;
        }
    }
}
