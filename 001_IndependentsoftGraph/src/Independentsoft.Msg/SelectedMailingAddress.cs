namespace Independentsoft.Msg
{
    public enum SelectedMailingAddress
    {
        None,
        Home,
        Business,
        Other
    }
}
