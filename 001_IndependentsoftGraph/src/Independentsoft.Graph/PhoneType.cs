namespace Independentsoft.Graph
{
    public enum PhoneType
    {
        Assistant,
        Business,
        BusinessFax,
        Home,
        HomeFax,
        Mobile,
        Other,
        OtherFax,
        Pager,
        Radio
    }
}
