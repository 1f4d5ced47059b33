namespace Independentsoft.Msg
{
    internal class NamedProperty
    {
        private uint id;
        private string name;
        private byte[] propertySet;
        private NamedPropertyKind kind = NamedPropertyKind.Numeric;

        internal uint Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        internal string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        internal byte[] PropertySet
        {
            get
            {
                return propertySet;
            }
            set
            {
                propertySet = value;
            }
        }

        internal NamedPropertyKind Kind
        {
            get
            {
                return kind;
            }
            set
            {
                kind = value;
            }
        }
    }
}
