using System;
using System.Globalization;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// 	Represents JSON number value.
    /// </summary>
    public class JsonNumber : JsonValue
    {
        /// <summary>
        /// Kept as text so each To method parses on demand. A value may fit one type and fail
        /// another: "3000000000" works with ToLong but overflows ToInteger.
        /// </summary>
        string value;

        /// <summary>
        /// 	Initializing a new JSON number value.
        /// </summary>
        /// <param name="value">The number value.</param>
        public JsonNumber(int value)
        {
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 	Initializing a new JSON number value.
        /// </summary>
        /// <param name="value">The number value.</param>
        public JsonNumber(long value)
        {
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 	Initializing a new JSON number value.
        /// </summary>
        /// <param name="value">The number value.</param>
        public JsonNumber(float value)
        {
            // Invariant culture keeps '.' as the decimal separator, so 1.5 stays "1.5" even where
            // the current culture writes "1,5".
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 	Initializing a new JSON number value.
        /// </summary>
        /// <param name="value">The number value.</param>
        public JsonNumber(double value)
        {
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 	Initializing a new JSON number value.
        /// </summary>
        /// <param name="value">The number value.</param>
        public JsonNumber(string value)
        {
            // The text is stored as given without any check, so malformed input only fails later,
            // when a To method parses it.
            this.value = value;
        }

        /// <summary>
        /// 	Returns the integer value.
        /// </summary>
        public int ToInteger()
        {
            // Accepts only integer text, so "1.5" throws FormatException here.
            return Int32.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 	Returns the long value.
        /// </summary>
        public long ToLong()
        {
            return Int64.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 	Returns the float value.
        /// </summary>
        public float ToFloat()
        {
            return Single.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 	Returns the double value.
        /// </summary>
        public double ToDouble()
        {
            return Double.Parse(value, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return value;
        }

        public override int GetHashCode()
        {
            return (int)value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if ((object)this == obj)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            JsonNumber other = (JsonNumber)obj;

            // Compares the text, not the numeric value, so "1" and "1.0" are unequal.
            return value == other.value;
        }
    }
}
