using System;

namespace Independentsoft.Msg
{
    public static class StandardPropertySet
    {
        public static readonly byte[] Mapi = new Guid("00020328-0000-0000-C000-000000000046").ToByteArray();
        public static readonly byte[] PublicStrings = new Guid("00020329-0000-0000-C000-000000000046").ToByteArray();
        public static readonly byte[] Common = new Guid("00062008-0000-0000-C000-000000000046").ToByteArray();
        public static readonly byte[] Address = new Guid("00062004-0000-0000-C000-000000000046").ToByteArray();
        public static readonly byte[] Appointment = new Guid("00062002-0000-0000-C000-000000000046").ToByteArray();
        public static readonly byte[] Task = new Guid("00062003-0000-0000-C000-000000000046").ToByteArray();
        public static readonly byte[] Journal = new Guid("0006200A-0000-0000-C000-000000000046").ToByteArray();
        public static readonly byte[] Note = new Guid("0006200E-0000-0000-C000-000000000046").ToByteArray();
    }
}
