namespace BraveNor
{
    public class AuditFileSettings
    {
        public string FileName { get; set; }
        public int Boekjaar { get; set; }
    }
}
