using System;

namespace Independentsoft.Msg
{
    internal class MessageProperty
    {
        private uint id;
        private PropertyType type;
        private uint size;
        private byte[] value;
        private bool isReadable;
        private bool isWritable;

        internal MessageProperty()
        {
        }

        internal MessageProperty(byte[] buffer)
        {
            id = BitConverter.ToUInt32(buffer, 0);
            type = Conversion.ToPropertyType(id & 0xFFFF);

            uint flags = BitConverter.ToUInt32(buffer, 4);
            isReadable = (flags & 2) == 2;
            isWritable = (flags & 4) == 4;

            size = BitConverter.ToUInt32(buffer, 8);

            if (!IsVariableLength(id & 0xFFFF))
            {
                value = new byte[8];
                Array.Copy(buffer, 8, value, 0, 8);
            }
        }

        private static bool IsVariableLength(uint typeCode)
        {
            return typeCode == 0x001E || typeCode == 0x001F || typeCode == 0x0102 || typeCode == 0x000D || (typeCode & 0x1000) == 0x1000;
        }

        internal byte[] GetBytes()
        {
            byte[] buffer = new byte[16];

            uint flags = 0;

            if (isReadable)
            {
                flags |= 2;
            }

            if (isWritable)
            {
                flags |= 4;
            }

            Array.Copy(BitConverter.GetBytes(id), 0, buffer, 0, 4);
            Array.Copy(BitConverter.GetBytes(flags), 0, buffer, 4, 4);

            if (value != null)
            {
                Array.Copy(value, 0, buffer, 8, Math.Min(value.Length, 8));
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(size), 0, buffer, 8, 4);
            }

            return buffer;
        }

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

        internal PropertyType Type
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

        internal uint Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        internal byte[] Value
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

        internal bool IsReadable
        {
            get
            {
                return isReadable;
            }
            set
            {
                isReadable = value;
            }
        }

        internal bool IsWritable
        {
            get
            {
                return isWritable;
            }
            set
            {
                isWritable = value;
            }
        }
    }
}
