/*
 * Base for column types, each of which must supply its own create JSON and both forms of update
 * JSON.
 */
using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    public abstract class Column : ICreatable, IUpdatable
    {
		public abstract string ToCreateJson();
		public abstract string ToUpdateJson();
		public abstract string ToUpdateJson(IList<string> propertyNames);
	}
}
