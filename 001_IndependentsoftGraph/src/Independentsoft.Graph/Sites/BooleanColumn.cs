/*
 * Produces the JSON for a column that carries no settings: the create and update output are both
 * the empty object "{}".
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    public class BooleanColumn : Column
    {
        public BooleanColumn()
        {
           
        }
      
        public override string ToCreateJson()
        {
            string json = "{";

			json = json.TrimEnd(',');

            json += "}";

            return json;
        }
             
		public override string ToUpdateJson()
		{
            return ToUpdateJson(null);
		}

		/// <summary>
		/// propertyNames is never read, so null from the parameterless overload or any list gives
		/// "{}".
		/// </summary>
		public override string ToUpdateJson(IList<string> propertyNames)
        {
            string json = "{";
			
			json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
