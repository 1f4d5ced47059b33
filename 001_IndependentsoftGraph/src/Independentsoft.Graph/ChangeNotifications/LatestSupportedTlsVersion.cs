namespace Independentsoft.Graph.ChangeNotifications
{
    public enum LatestSupportedTlsVersion
    {
        None,
        V1_0,
        V1_1,
        V1_2,
        V1_3
    }
}
