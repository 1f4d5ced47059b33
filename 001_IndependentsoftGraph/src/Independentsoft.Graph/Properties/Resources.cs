namespace Independentsoft.Graph.Properties
{
    internal static class Resources
    {
        internal static string Exception_Argument_null
        {
            get { return "Argument can't be null"; }
        }
    }
}
