namespace Independentsoft.Msg
{
    public enum Sensitivity
    {
        None,
        Personal,
        Private,
        Confidential
    }
}
