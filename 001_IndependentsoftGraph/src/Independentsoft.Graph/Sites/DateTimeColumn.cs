/*
 * Carries the format and display mode of a date/time column facet, reading them from parsed JSON
 * through EnumConverter and writing them back as create or update JSON. Format uses None to mean
 * unset, so it is left out of create JSON and of a full update, while DisplayAs is always written
 * in both cases.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{
    public class DateTimeColumn : Column
    {
        /// <summary>
        /// None marks the format as unset; the serializers skip it unless it is named in an update
        /// list.
        /// </summary>
        public DateTimeFormat Format = DateTimeFormat.None;
        public DateTimeDisplayAs DisplayAs = DateTimeDisplayAs.Default;

        public DateTimeColumn()
        {
        }

        /// <summary>
        /// Each enum is parsed only when its key yields a non-null string; otherwise the field
        /// defaults above remain.
        /// </summary>
        internal DateTimeColumn(JsonObject jsonObject)
        {
            string formatValue = jsonObject.GetStringValue("format");

            if (formatValue != null)
            {
                Format = EnumConverter.ParseDateTimeFormat(formatValue);
            }

            string displayAsValue = jsonObject.GetStringValue("displayAs");

            if (displayAsValue != null)
            {
                DisplayAs = EnumConverter.ParseDateTimeDisplayAs(displayAsValue);
            }
        }

        public override string ToCreateJson()
        {
            string result = "{";
            
            // Example: with Format None and DisplayAs at its default, only the displayAs pair is
            // written.
            if (Format != DateTimeFormat.None)
            {
                result += String.Format("\"format\":\"{0}\",", EnumConverter.FormatDateTimeFormat(Format));
            }

            result += String.Format("\"displayAs\":\"{0}\",", EnumConverter.FormatDateTimeDisplayAs(DisplayAs));

            result = result.TrimEnd(new char[] { ',' });
            result += "}";

            return result;
        }

        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Follows the same selection rule as the column definition's update. A null or empty list
        /// writes format when it is not None and writes displayAs always. A non-empty list writes
        /// only the named keys, so ["displayAs"] with Format set yields just the displayAs pair.
        /// </summary>
        public override string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string result = "{";

            if (propertyNames.Contains("format") || (propertyNames.Count == 0 && Format != DateTimeFormat.None))
            {
                result += String.Format("\"format\":\"{0}\",", EnumConverter.FormatDateTimeFormat(Format));
            }
            if (propertyNames.Contains("displayAs") || propertyNames.Count == 0)
            {
                result += String.Format("\"displayAs\":\"{0}\",", EnumConverter.FormatDateTimeDisplayAs(DisplayAs));
            }

            result = result.TrimEnd(new char[] { ',' });
            result += "}";

            return result;
        }
    }
}
