/*
 * Holds a workbook application's calculation mode, parsed from JSON; when the calculationMode text
 * is null, the field keeps the enum's default value.
 */
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class WorkbookApplication
    {
        public CalculationMode CalculationMode;

        public WorkbookApplication()
        {
        }

        internal WorkbookApplication(JsonObject jsonObject)
        {
            string calculationModeText = jsonObject.GetStringValue("calculationMode");

            if (calculationModeText != null)
            {
                CalculationMode = EnumConverter.ParseCalculationMode(calculationModeText);
            }
        }
    }
}
