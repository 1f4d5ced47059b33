using System;

namespace Independentsoft.Graph.QueryOptions
{
    /// <summary>
    /// Used to specify a sort order
    /// </summary>
    public class PropertyOrder
    {
        /// <summary>
        /// Property name
        /// </summary>
        public string PropertyName;

        /// <summary>
        /// Determines whether sorts ascending or descending
        /// </summary>
        public bool IsDescending;

        /// <summary>
        /// Initializes a new instance of the PropertyOrder class
        /// </summary>
        public PropertyOrder()
        { 
        
        }

        /// <summary>
        /// Initializes a new instance of the PropertyOrder class
        /// </summary>
        /// <param name="propertyName">Property name. Cannot be null.</param>
        public PropertyOrder(string propertyName)
        {
            // Only the constructors check for null; the public field can still be set to null
            // afterwards.
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            // IsDescending keeps its default of false, so this constructor gives an ascending
            // order.
            PropertyName = propertyName;
        }

        /// <summary>
        /// Initializes a new instance of the PropertyOrder class
        /// </summary>
        /// <param name="propertyName">Property name. Cannot be null.</param>
        /// <param name="isDescending">Determines whether sorts ascending or descending</param>
        public PropertyOrder(string propertyName, bool isDescending)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            PropertyName = propertyName;
            IsDescending = isDescending;
        }

        /// <summary>
        /// Returns a string that represents the current PropertyOrder instance
        /// </summary>
        /// <returns>A string that represents the current PropertyOrder instance</returns>
        public override string ToString()
        {
            // Produces one sort term: new PropertyOrder("subject", true) gives "subject desc",
            // while ascending has no suffix.
            if (IsDescending)
            {
                // A null PropertyName concatenates as empty, giving " desc".
                return PropertyName + " desc";
            }

            return PropertyName;
        }
    }
}
