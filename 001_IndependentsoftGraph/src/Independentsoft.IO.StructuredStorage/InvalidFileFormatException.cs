/*
 * Signals input that is not a compound storage document, as thrown by the header parse on a
 * signature mismatch; only base constructors.
 */
using System;

namespace Independentsoft.IO.StructuredStorage
{
    public class InvalidFileFormatException : Exception
    {
        public InvalidFileFormatException()
        {
        }

        public InvalidFileFormatException(string message) : base(message)
        {
        }

        public InvalidFileFormatException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
