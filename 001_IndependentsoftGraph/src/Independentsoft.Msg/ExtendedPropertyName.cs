namespace Independentsoft.Msg
{
    public class ExtendedPropertyName : ExtendedPropertyTag
    {
        private string name;
        private byte[] guid;

        public ExtendedPropertyName(string name, byte[] guid)
        {
            this.name = name;
            this.guid = guid;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public byte[] Guid
        {
            get
            {
                return guid;
            }
        }
    }
}
