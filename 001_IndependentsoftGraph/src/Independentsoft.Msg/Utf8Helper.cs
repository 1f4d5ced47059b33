namespace Independentsoft.Msg
{
    internal static class Utf8Helper
    {
        internal static bool IsUTF8Bytes(byte[] buffer, int length)
        {
            int following = 0;

            for (int i = 0; i < length; i++)
            {
                byte value = buffer[i];

                if (following > 0)
                {
                    if ((value & 0xC0) != 0x80)
                    {
                        return false;
                    }

                    following--;
                }
                else if (value >= 0x80)
                {
                    if (value >= 0xF0 && value <= 0xF4)
                    {
                        following = 3;
                    }
                    else if (value >= 0xE0)
                    {
                        following = value <= 0xEF ? 2 : -1;
                    }
                    else if (value >= 0xC2)
                    {
                        following = 1;
                    }
                    else
                    {
                        following = -1;
                    }

                    if (following < 0)
                    {
                        return false;
                    }
                }
            }

            return following == 0;
        }
    }
}
