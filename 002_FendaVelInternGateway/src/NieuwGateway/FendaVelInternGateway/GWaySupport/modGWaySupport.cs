using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ssBasis;

namespace BraveNor
{
    internal static class modGWaySupport
    {
        public static clsSessie varSessie;
        public static int varErrorCode;
        public static string varErrorMessage = "";

        public static void mtdGWayErrClean(bool parErrObjectClean)
        {
            varErrorCode = 0;
            varErrorMessage = "";
            if (parErrObjectClean)
            {
                Information.Err().Clear();
            }
        }

        // --- A VB6 array (1-based) into an int[]
        public static int[] ConvertArrayToIntArray(Array parArray)
        {
            int[] result = new int[parArray.Length];
            int index = 0;
            foreach (object value in parArray)
            {
                result[index++] = Conversions.ToInteger(value);
            }
            return result;
        }
    }
}
