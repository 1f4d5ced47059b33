namespace Independentsoft.Msg
{
    internal static class NamedPropertyKey
    {
        internal static string FromId(uint id, byte[] propertySet)
        {
            return Util.GetKey(id, propertySet);
        }

        internal static string FromName(string name, byte[] propertySet)
        {
            return Util.GetKey(name, propertySet);
        }
    }
}
