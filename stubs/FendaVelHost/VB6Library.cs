// Stand-in for CodeArchitects.VB6Library, the VB6-migration runtime (VB Migration Partner) the gateway's converted code calls.
using System;

namespace CodeArchitects.VB6Library
{
    public static class VB6VariantMethods
    {
        // The value a C# caller gets for an omitted VB6 Optional Variant.
        public const string MissingValue6 = "(Missing Value)\u000b\f";

        public static void FixOptionalParameter6(ref object value)
        {
            if (value is System.Reflection.Missing) value = MissingValue6;
        }

        public static bool IsMissing6(object value)
        {
            return value is System.Reflection.Missing || (value is string s && s == MissingValue6);
        }
    }

    public static class VB6SpecialMethods
    {
        // VB6 "Set x = Nothing": releases the object (disposes it when it can) and clears the variable.
        public static void SetNothing6<T>(ref T value) where T : class
        {
            (value as IDisposable)?.Dispose();
            value = null;
        }
    }

    public static class Conv
    {
        public static int AsInt32(object value)
        {
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }
    }
}
