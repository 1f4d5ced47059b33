using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Groups
{
    /// <summary>
    /// Represents sensitivity labels applied to a group .
    /// </summary>
    public class AssignedLabel
    {
        /// <summary>
        /// Both fields are assigned only in the JSON constructor, so an instance made with the
        /// public constructor keeps Id and DisplayName null.
        /// </summary>
        private readonly string? id;
        private readonly string? displayName;

        /// <summary>
        /// The unique identifier of the sensitivity label.
        /// </summary>
        public string? Id
        {
            get { return id; }
        }

        /// <summary>
        /// The name of the sensitivity label.
        /// </summary>
        public string? DisplayName
        {
            get { return displayName; }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        public AssignedLabel()
        {
        }

        /// <summary>
        /// Builds a label from one JSON object. Each value is read on its own, so either may be
        /// null while the other is set.
        /// </summary>
        internal AssignedLabel(JsonObject json)
        {
            this.id = json.GetStringValue(AssignedLabelPropertyName.Id);
            this.displayName = json.GetStringValue(AssignedLabelPropertyName.DisplayName);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object.</returns>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
