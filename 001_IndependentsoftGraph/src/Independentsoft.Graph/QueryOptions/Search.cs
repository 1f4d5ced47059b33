using System;

namespace Independentsoft.Graph.QueryOptions
{
    /// <summary>
    /// Used to specify search
    /// </summary>
    public class Search
    {
        private string search;

        /// <summary>
        /// Initializes a new instance of the Search class
        /// </summary>
        public Search()
        { 
        
        }

        /// <summary>
        /// Initializes a new instance of the Search class
        /// </summary>
        public Search(string query)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            this.search = Uri.EscapeDataString(query);
        }

        /// <summary>
        /// Initializes a new instance of the Search class
        /// </summary>
        /// <param name="propertyName">Property name. Cannot be null.</param>
        /// <param name="propertyValue">Property value. Cannot be null.</param>
        public Search(string propertyName, string propertyValue)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            if (propertyValue == null)
            {
                throw new ArgumentNullException("propertyValue");
            }

            this.search = propertyName + ":" + Uri.EscapeDataString(propertyValue);
        }
        
        /// <summary>
        /// Initializes a new instance of the Search class
        /// </summary>
        /// <param name="condition">Condition object. Cannot be null</param>
        public Search(ICondition condition)
        {
            if (condition == null)
            {
                throw new ArgumentNullException("condition");
            }

            this.search = condition.ToSearchString();
        }

        /// <summary>
        /// Returns a string that represents the current Search instance
        /// </summary>
        /// <returns>A string that represents the current Search instance</returns>
        public override string ToString()
        {
            return "%24search=\"" + this.search + "\"";
        }
    }
}
