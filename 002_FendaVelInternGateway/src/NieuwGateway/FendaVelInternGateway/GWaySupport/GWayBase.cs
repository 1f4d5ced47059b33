using System;

namespace BraveNor
{
    [Serializable]
    public class GWayBase
    {
    }
}
