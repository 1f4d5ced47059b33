namespace Independentsoft.Graph.Workbooks
{
    ///<summary>Specifies how the chart interprets each data series.</summary>
      /// <remarks>A chart may be able to select the series based on rows or columns in the underlying data source.</remarks>

    public enum ChartSeriesBy
    {
        ///<summary>Excel determines the way that the data for a chart is arranged based on the shape of the source data range. </summary>
    /// <remarks>Excel determines arrangement.</remarks>
        Auto,
        ///<summary>The values in each series are contained in a column on the source data range.</summary>
    /// <remarks>By column.</remarks>
        Columns,
        ///<summary>The values in each series are contained in a row on the source data range.</summary>
    /// <remarks>By row.</remarks>
      Rows
    }
    /// <summary>
    /// Uses PascalCase strings that match the member names, unlike the camel-case mail flag values.
    /// </summary>
    internal class ChartSeriesByHelper
    {
        /// <summary>
        /// Case-sensitive. Null, empty, "Auto" and any other text all give Auto, which is also the
        /// zero member.
        /// </summary>
        public static ChartSeriesBy ToEnum(string value)
        {
            if (value == "Columns")
            {
                return ChartSeriesBy.Columns;
            }
            else if (value == "Rows")
            {
                return ChartSeriesBy.Rows;
            }
            else
            {
                return ChartSeriesBy.Auto;
            }
        }

        public static string ToString(ChartSeriesBy value)
        {
            switch (value)
            {
                case ChartSeriesBy.Columns:
                    return "Columns";
                case ChartSeriesBy.Rows:
                    return "Rows";
                // Also taken for integer casts outside the declared members, so the result is
                // never null.
                default:
                    return "Auto";
            }
        }
    }
  

   
}
