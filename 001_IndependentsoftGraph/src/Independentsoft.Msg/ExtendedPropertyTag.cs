namespace Independentsoft.Msg
{
    public abstract class ExtendedPropertyTag
    {
        private PropertyType type = PropertyType.Binary;

        public PropertyType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }
}
