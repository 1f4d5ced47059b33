namespace BraveNor
{
    public enum enmGWayRelatieSoort
    {
        encGWayRSKlant = 1,
        encGWayRSLeverancier = 2
    }
}
