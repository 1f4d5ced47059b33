namespace Independentsoft.Graph.Teams
{
    public enum ChatMessageImportance
    {
        High,
        Normal,
        Urgent
    }
}
