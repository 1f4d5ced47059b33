using System.Collections.Generic;

namespace Independentsoft.Graph
{
    /// <summary>
    /// An object that can be written as the JSON body of an update request.
    /// </summary>
    public interface IUpdatable
    {
        string ToUpdateJson();

        string ToUpdateJson(IList<string> propertyNames);
    }
}
