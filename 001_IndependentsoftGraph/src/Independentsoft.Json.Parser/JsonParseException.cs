using System;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// 	Represents JSON parse exception.
    /// </summary>
    public class JsonParseException : Exception
    {
        string message;
        int offset;
        int line;
        int column;

        /// <summary>
        /// 	Initializes a new instance of the JsonParseException class.
        /// </summary>
        public JsonParseException()
        {

        }

        /// <summary>
        /// 	Initializes a new instance of the JsonParseException class with a specified error message.
        /// </summary>
        /// <param name="message">The parse error message.</param>
        public JsonParseException(string message) : base(message)
        {

        }

        /// <summary>
        /// 	Initializes a new instance of the JsonParseException class with a specified error message.
        /// </summary>
        /// <param name="message">The parse error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public JsonParseException(string message, Exception innerException) : base(message, innerException)
        {

        }

        /// <summary>
        /// 	Initializes a new instance of the JsonParseException class with a specified parse error information.
        /// </summary>
        /// <param name="message">The parse error message.</param>
        /// <param name="offset">The parse error offset.</param>
        /// <param name="line">The parse error line.</param>
        /// <param name="column">The parse error column.</param>
        public JsonParseException(string message, int offset, int line, int column) : base(message + " Line : " + line.ToString() + ", column: " + column.ToString())
        {
            this.message = message + " Line : " + line.ToString() + ", column: " + column.ToString();
            this.offset = offset;
            this.line = line;
            this.column = column;
        }

        public override string ToString()
        {
            if (message != null)
            {
                return message;
            }

            return base.ToString();
        }

        /// <summary>
        /// 	Gets the parse error offset.
        /// </summary>
        public int GetOffset()
        {
            return offset;
        }

        /// <summary>
        /// 	Gets the parse error line.
        /// </summary>
        public int GetLine()
        {
            return line;
        }

        /// <summary>
        /// 	Gets the parse error column.
        /// </summary>
        public int GetColumn()
        {
            return column;
        }
    }
}
