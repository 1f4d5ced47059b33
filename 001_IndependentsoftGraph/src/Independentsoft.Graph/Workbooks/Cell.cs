/*
 * Holds one worksheet cell's address, position, visibility, formulas, number format, text, value
 * type and value. These are either set directly, since the public constructor leaves every field
 * at its default, or filled from a parsed JSON object. The JSON constructor copies scalar
 * properties as they stand and reduces each nested-array property to a single string by keeping
 * only the last element it visits.
 */
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class Cell
    {
        public string Address;
        public string AddressLocal;
        public bool ColumnHidden;
        public int ColumnIndex;
        public string Formula;
        public string FormulaLocal;
        public string FormulaR1C1;
        public bool Hidden;
        public string Format;
        public bool RowHidden;
        public int RowIndex;
        public string Text;
        /// <summary>
        /// Stays Unknown unless the JSON constructor visits at least one element under valueTypes.
        /// </summary>
        public CellValueType ValueType = CellValueType.Unknown;
        public string Value;

        public Cell()
        {
        }

        /// <summary>
        /// Array properties are read as nested arrays of rows, and every element visited overwrites
        /// the field, so with [["=A1","=B1"]] Formula ends up as "=B1".
        /// </summary>
        internal Cell(JsonObject jsonObject)
        {
            Address = jsonObject.GetStringValue("address");
            AddressLocal = jsonObject.GetStringValue("addressLocal");
            ColumnHidden = jsonObject.GetBooleanValue("columnHidden");
            ColumnIndex = jsonObject.GetIntValue("columnIndex");

            // Each element of formulas is itself an array; both levels are walked, and if no
            // element is visited Formula stays null.
            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("formulas"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    // String values are unwrapped to their raw text; any other JSON value, such as
                    // a number, boolean or null, falls back to that value's ToString text.
                    Formula = jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString();
                }
            }

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("formulasLocal"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    FormulaLocal = jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString();
                }
            }

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("formulasR1C1"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    FormulaR1C1 = jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString();
                }
            }

            Hidden = jsonObject.GetBooleanValue("hidden");

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("numberFormat"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    Format = jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString();
                }
            }

            RowHidden = jsonObject.GetBooleanValue("rowHidden");
            RowIndex = jsonObject.GetIntValue("rowIndex");

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("text"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    Text = jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString();
                }
            }

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("valueTypes"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    // Each type string is converted through EnumConverter; as with the other
                    // arrays, only the last one visited is kept.
                    ValueType = EnumConverter.ParseCellValueType(jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString());
                }
            }

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("values"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    Value = jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString();
                }
            }
        }
    }
}
