namespace Independentsoft.Msg
{
    public class ExtendedPropertyId : ExtendedPropertyTag
    {
        private int id;
        private byte[] guid;

        public ExtendedPropertyId(int id, byte[] guid)
        {
            this.id = id;
            this.guid = guid;
        }

        public int Id
        {
            get
            {
                return id;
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
