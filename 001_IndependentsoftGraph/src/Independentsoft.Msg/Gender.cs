namespace Independentsoft.Msg
{
    public enum Gender
    {
        None,
        Female,
        Male
    }
}
