namespace Independentsoft.Msg
{
    public enum MessageFlag
    {
        Associated,
        FromMe,
        HasAttachment,
        NonReadReportPending,
        OriginInternet,
        OriginMiscExternal,
        OriginX400,
        Read,
        Resend,
        ReadReportPending,
        Submit,
        Unmodified,
        Unsent
    }
}
