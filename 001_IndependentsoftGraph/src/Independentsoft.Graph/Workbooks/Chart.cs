/*
 * Describes a workbook chart and writes the JSON bodies used to create or update it. Parsing from
 * JSON fills only the id, name, position and size fields. A parsed chart therefore keeps Type as
 * Invalid and SourceData as null until they are set. Both serializers emit the same object, built
 * from Type, SourceData and SeriesBy.
 */
using System.Collections.Generic;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class Chart : ICreatable, IUpdatable
    {
        public string Id;
        public string Name;
        public double Height;
        public double Left;
        public string SourceData;
        public ChartSeriesBy SeriesBy;
        public double Top;
        public ChartType Type = ChartType.Invalid;
        public double Width;

        public Chart()
        {
        }

        internal Chart(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue("id");
            Name = jsonObject.GetStringValue("name");
            Height = jsonObject.GetDoubleValue("height");
            Left = jsonObject.GetDoubleValue("left");
            Top = jsonObject.GetDoubleValue("top");
            Width = jsonObject.GetDoubleValue("width");
        }

        public string ToCreateJson()
        {
            // Each property is appended with a trailing comma, and the last comma is trimmed; with
            // SourceData null the result is {"type":"…","seriesBy":"…"}.
            string json = "";
            json += string.Format("\"type\":\"{0}\",", EnumConverter.ChartTypeToString(Type));

            // sourceData is written only when it is set, and it is inserted between quotes exactly
            // as given.
            if (SourceData != null)
            {
                json += string.Format("\"sourceData\":\"{0}\",", SourceData);
            }

            json += string.Format("\"seriesBy\":\"{0}\",", ChartSeriesByHelper.ToString(SeriesBy));

            json = json.TrimEnd(',');
            json = "{" + json + "}";
            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            // Builds the same body as ToCreateJson, so a change to one serializer should be
            // mirrored in the other.
            string json = "";
            json += string.Format("\"type\":\"{0}\",", EnumConverter.ChartTypeToString(Type));

            if (SourceData != null)
            {
                json += string.Format("\"sourceData\":\"{0}\",", SourceData);
            }

            json += string.Format("\"seriesBy\":\"{0}\",", ChartSeriesByHelper.ToString(SeriesBy));

            json = json.TrimEnd(',');
            json = "{" + json + "}";
            return json;
        }
    }
}
