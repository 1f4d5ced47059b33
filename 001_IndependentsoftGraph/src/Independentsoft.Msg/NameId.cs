namespace Independentsoft.Msg
{
    internal class NameId
    {
        private static uint[] table;
        private uint value;

        static NameId()
        {
            table = new uint[256];

            for (uint i = 0; i < 256; i++)
            {
                uint entry = i;

                for (int j = 0; j < 8; j++)
                {
                    if ((entry & 1) == 1)
                    {
                        entry = (entry >> 1) ^ 0xEDB88320;
                    }
                    else
                    {
                        entry = entry >> 1;
                    }
                }

                table[i] = entry;
            }
        }

        internal void Compute(byte[] buffer)
        {
            Compute(buffer, 0, buffer.Length);
        }

        internal void Compute(byte[] buffer, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
            {
                value = table[(value ^ buffer[i]) & 0xFF] ^ (value >> 8);
            }
        }

        internal uint Value
        {
            get
            {
                return value;
            }
        }
    }
}
