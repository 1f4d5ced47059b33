using System;

namespace Independentsoft.Graph.QueryOptions
{
    /// <summary>
    /// Used to specify a startswith condition
    /// </summary>
    public class StartsWith : ICondition
    {
        private readonly string propertyName;
        private readonly string propertyValue;

        /// <summary>
        /// Initializes a new instance of the startswith class
        /// </summary>
        /// <param name="propertyName">Property name. Cannot be null.</param>
        /// <param name="propertyValue">Property value. Cannot be null.</param>
        public StartsWith(string propertyName, string propertyValue)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            if (propertyValue == null)
            {
                throw new ArgumentNullException("propertyValue");
            }

            this.propertyName = propertyName;
            this.propertyValue = "'" + Uri.EscapeDataString(propertyValue) + "'";
        }

        /// <summary>
        /// Returns a search string
        /// </summary>
        /// <returns>Returns a search string</returns>
        public string ToSearchString()
        {
            return this.ToString();
        }

        /// <summary>
        /// Returns a filter string
        /// </summary>
        /// <returns>Returns a filter string</returns>
        public override string ToString()
        {
            return "startswith(" + propertyName + "," + this.propertyValue + ")";
        }
    }
}
