namespace Independentsoft.Msg
{
    public class ExtendedProperty
    {
        private ExtendedPropertyTag tag;
        private byte[] value;

        public ExtendedProperty(ExtendedPropertyTag tag)
        {
            this.tag = tag;
        }

        public ExtendedPropertyTag Tag
        {
            get
            {
                return tag;
            }
        }

        public byte[] Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
