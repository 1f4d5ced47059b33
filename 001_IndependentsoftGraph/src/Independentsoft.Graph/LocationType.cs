namespace Independentsoft.Graph
{
    public enum LocationType
    {
        BusinessAddress,
        ConferenceRoom,
        Default,
        GeoCoordinates,
        HomeAddress,
        Hotel,
        LocalBusiness,
        PostalAddress,
        Restaurant,
        StreetAddress
    }
}
