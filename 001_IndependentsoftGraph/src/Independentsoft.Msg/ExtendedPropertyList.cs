using System.Collections.Generic;

namespace Independentsoft.Msg
{
    public class ExtendedPropertyList : List<ExtendedProperty>
    {
    }
}
