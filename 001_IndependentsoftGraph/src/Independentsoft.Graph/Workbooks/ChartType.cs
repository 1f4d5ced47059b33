namespace Independentsoft.Graph.Workbooks
{
    ///<summary>Specifies chart types;</summary>
      /// <remarks>Not supported in Excel for the web..</remarks>

    public enum ChartType
    {
        ///<summary>Invalid.</summary>
    /// <remarks>Invalid.</remarks>
        Invalid,
        ///<summary>Area.</summary>
    /// <remarks>Area.</remarks>
        Area,
        ///<summary>Area stacked.</summary>
    /// <remarks>Area stacked.</remarks>
        AreaStacked,
        ///<summary>Area stacked 100.</summary>
    /// <remarks>Area stacked 100.</remarks>
        AreaStacked100,
        ///<summary>Area3D.</summary>
    /// <remarks>Area 3D.</remarks>
        Area3D,
        ///<summary>Area stacked 3D.</summary>
    /// <remarks>Area stacked 3D.</remarks>
        AreaStacked3D,
        ///<summary>Area stacked 100 3D.</summary>
    /// <remarks>Area stacked 100 3D.</remarks>
        AreaStacked1003D,
        ///<summary>Bar clustered.</summary>
    /// <remarks>Bar clustered.</remarks>
        BarClustered,
        ///<summary>Bar stacked.</summary>
    /// <remarks>Bar stacked.</remarks>
        BarStacked,
        ///<summary>Bar stacked 100.</summary>
    /// <remarks>Bar stacked 100.</remarks>
        BarStacked100,
        ///<summary>Bar of pie.</summary>
    /// <remarks>Bar of pie.</remarks>
        BarOfPie,
        ///<summary>Bar clustered 3D.</summary>
    /// <remarks>Bar clustered 3D.</remarks>
        BarClustered3D,
        ///<summary>Bar stacked 3D.</summary>
    /// <remarks>Bar stacked 3D.</remarks>
        BarStacked3D,
        ///<summary>Bar stacked 100 3D.</summary>
    /// <remarks>Bar stacked 100 3D.</remarks>
        BarStacked1003D,
        ///<summary>Boxwhisker.</summary>
    /// <remarks>Boxwhisker.</remarks>
        Boxwhisker,
        ///<summary>Bubble.</summary>
    /// <remarks>Bubble.</remarks>
        Bubble,
        ///<summary>Bubble 3D Effect.</summary>
    /// <remarks>Bubble 3D Effect.</remarks>
        Bubble3DEffect,
        ///<summary>Column clustered.</summary>
    /// <remarks>Column clustered.</remarks>
        ColumnClustered,
        ///<summary>Column stacked.</summary>
    /// <remarks>Column stacked.</remarks>
        ColumnStacked,
        ///<summary>Column 100 stacked.</summary>
    /// <remarks>Column 100 stacked.</remarks>
        ColumnStacked100,
        ///<summary>3D Column.</summary>
    /// <remarks>3D Column.</remarks>
        Column3D,
        ///<summary>Column clustered 3D.</summary>
    /// <remarks>Column clustered 3D.</remarks>
        ColumnClustered3D,
        ///<summary>Column stacked 3D.</summary>
    /// <remarks>Column stacked 3D.</remarks>
        ColumnStacked3D,
        ///<summary>Column stacked 100 3D.</summary>
    /// <remarks>Column stacked 100 3D.</remarks>
        ColumnStacked1003D,
        ///<summary>Cone bar clustered.</summary>
    /// <remarks>Cone bar clustered.</remarks>
        ConeBarClustered,
        ///<summary>Cone bar stacked.</summary>
    /// <remarks>Cone bar stacked.</remarks>
        ConeBarStacked,
        ///<summary>Cone bar stacked 100 3D.</summary>
    /// <remarks>Cone bar stacked 100 3D.</remarks>
        ConeBarStacked100,
        ///<summary>Cone col.</summary>
    /// <remarks>Cone col.</remarks>
        ConeCol,
        ///<summary>Cone col clustered.</summary>
    /// <remarks>Cone col clustered.</remarks>
        ConeColClustered,
        ///<summary>Cone col stacked.</summary>
    /// <remarks>Cone col stacked.</remarks>
        ConeColStacked,
        ///<summary>Cone col stacked 100.</summary>
    /// <remarks>Cone col stacked 100.</remarks>
        ConeColStacked100,
        ///<summary>Cylinder bar clustered.</summary>
    /// <remarks>Cylinder bar clustered.</remarks>
        CylinderBarClustered,
        ///<summary>Cylinder bar stacked.</summary>
    /// <remarks>Cylinder bar stacked.</remarks>
        CylinderBarStacked,
        ///<summary>Cylinder bar stacked 100.</summary>
    /// <remarks>Cylinder bar stacked 100.</remarks>
        CylinderBarStacked100,
        ///<summary>Cylinder col.</summary>
    /// <remarks>Cylinder col.</remarks>
        CylinderCol,
        ///<summary>Cylinder col clustered.</summary>
    /// <remarks>Cylinder col clustered.</remarks>
        CylinderColClustered,
        ///<summary>Cylinder col stacked.</summary>
    /// <remarks>Cylinder col stacked.</remarks>
        CylinderColStacked,
        ///<summary>Cylinder col stacked 100.</summary>
    /// <remarks>Cylinder col stacked 100.</remarks>
        CylinderColStacked100,
        ///<summary>Doughnut.</summary>
    /// <remarks>Doughnut.</remarks>
        Doughnut,
        ///<summary>Doughnut exploded.</summary>
    /// <remarks>Doughnut exploded.</remarks>
        DoughnutExploded,
        ///<summary>Funnel.</summary>
    /// <remarks>Funnel.</remarks>
        Funnel,
        ///<summary>Histogram.</summary>
    /// <remarks>Histogram.</remarks>
        Histogram,
        ///<summary>Line.</summary>
    /// <remarks>Line.</remarks>
        Line,
        ///<summary>Line markers.</summary>
    /// <remarks>Line markers.</remarks>
        LineMarkers,
        ///<summary>Line stacked.</summary>
    /// <remarks>Line stacked.</remarks>
        LineStacked,
        ///<summary>Line stacked 100.</summary>
    /// <remarks>Line stacked 100.</remarks>
        LineStacked100,
        ///<summary>Line markers stacked.</summary>
    /// <remarks>Line marker stacked.</remarks>
        LineMarkersStacked,
        ///<summary>Line markers stacked 100.</summary>
    /// <remarks>Line stacked 100.</remarks>
        LineMarkersStacked100,
        ///<summary>Line 3D.</summary>
    /// <remarks>Line 3D.</remarks>
        Line3D,
        ///<summary>Pareto.</summary>
    /// <remarks>Pareto.</remarks>
        Pareto,
        ///<summary>Pie.</summary>
    /// <remarks>Pie.</remarks>
        Pie,
        ///<summary>Pie exploded.</summary>
    /// <remarks>Pie exploded.</remarks>
        PieExploded,
        ///<summary>Pie of pie.</summary>
    /// <remarks>Pie of pie.</remarks>
        PieOfPie,
        ///<summary>Pie 3D.</summary>
    /// <remarks>Pie 3D.</remarks>
        Pie3D,
        ///<summary>Pie exploded 3D.</summary>
    /// <remarks>Pie exploded 3D.</remarks>
        PieExploded3D,
        ///<summary>Pyramid bar clustered.</summary>
    /// <remarks>Pyramid bar clustered.</remarks>
        PyramidBarClustered,
        ///<summary>Pyramid bar stacked.</summary>
    /// <remarks>Pyramid bar stacked.</remarks>
        PyramidBarStacked,
        ///<summary>Pyramid bar stacked 100.</summary>
    /// <remarks>Pyramid bar stacked 100.</remarks>
        PyramidBarStacked100,
        ///<summary>Pyramid col.</summary>
    /// <remarks>Pyramid col.</remarks>
        PyramidCol,
        ///<summary>Pyramid col clustered.</summary>
    /// <remarks>Pyramid col clustered.</remarks>
        PyramidColClustered,
        ///<summary>Pyramid col stacked.</summary>
    /// <remarks>Pyramid col stacked.</remarks>
        PyramidColStacked,
        ///<summary>Pyramid col stacked 100.</summary>
    /// <remarks>Pyramid col stacked 100.</remarks>
        PyramidColStacked100,
        ///<summary>Radar.</summary>
    /// <remarks>Radar.</remarks>
        Radar,
        ///<summary>Radar filled.</summary>
    /// <remarks>Radar filled.</remarks>
        RadarFilled,
        ///<summary>Radar markers.</summary>
    /// <remarks>Radar markers.</remarks>
        RadarMarkers,
        ///<summary>Region map.</summary>
    /// <remarks>Region map.</remarks>
        RegionMap,
        ///<summary>Stock high-low-close.</summary>
    /// <remarks>Stock HLC.</remarks>
        StockHLC,
        ///<summary>Stock open-high-low-close.</summary>
    /// <remarks>Stock OHLC.</remarks>
        StockOHLC,
        ///<summary>Stock volume high-low-close.</summary>
    /// <remarks>Stock VHLC.</remarks>
        StockVHLC,
        ///<summary>Stock volume open-high-low-close.</summary>
    /// <remarks>Stock VOHLC.</remarks>
        StockVOHLC,
        ///<summary>Sunburst.</summary>
    /// <remarks>Sunburst.</remarks>
        Sunburst,
        ///<summary>Surface.</summary>
    /// <remarks>Surface.</remarks>
        Surface,
        ///<summary>Surface top view.</summary>
    /// <remarks>Surface Top View.</remarks>
        SurfaceTopView,
        ///<summary>Surface top view wireframe.</summary>
    /// <remarks>Surface Top View Wireframe.</remarks>
        SurfaceTopViewWireframe,
        ///<summary>Surface wireframe.</summary>
    /// <remarks>Surface wireframe.</remarks>
        SurfaceWireframe,
        ///<summary>Treemap.</summary>
    /// <remarks>Treemap.</remarks>
        Treemap,
        ///<summary>Waterfall.</summary>
    /// <remarks>Waterfall.</remarks>
        Waterfall,
        ///<summary>XY scatter.</summary>
    /// <remarks>XY Scatter.</remarks>
        XYScatter,
        ///<summary>XY scatter lines</summary>
    /// <remarks>XY Scatter Lines.</remarks>
        XYScatterLines,
        ///<summary>XY scatter lines no markers.</summary>
    /// <remarks>XY Scatter Lines No Markers.</remarks>
        XYScatterLinesNoMarkers,
        ///<summary>XY scatter smooth.</summary>
    /// <remarks>XY Scatter Smooth.</remarks>
        XYScatterSmooth,
        ///<summary>XY scatter smooth no markers.</summary>
    /// <remarks>XY Scatter Smooth No Markers.</remarks>
        XYScatterSmoothNoMarkers,
    }
    /// <summary>
    /// Each case string equals its member name exactly. A member added to ChartType needs a
    /// matching case here, or its string decodes as Invalid.
    /// </summary>
    internal class ChartTypeHelper
    {
        /// <summary>
        /// Case-sensitive and never throws. Null, empty, unknown text and "Invalid" itself all give
        /// Invalid. Invalid is also default(ChartType), because it is the first member with value
        /// 0.
        /// </summary>
        public static ChartType ToEnum(string value)
        {
            switch (value)
            {
                case "Area":
                    return ChartType.Area;
                case "AreaStacked":
                    return ChartType.AreaStacked;
                case "AreaStacked100":
                    return ChartType.AreaStacked100;
                case "Area3D":
                    return ChartType.Area3D;
                case "AreaStacked3D":
                    return ChartType.AreaStacked3D;
                // Qualifiers are joined without separators in a fixed order: "AreaStacked1003D" is
                // "AreaStacked" + "100" + "3D". "AreaStacked3D100" would not match and gives
                // Invalid.
                case "AreaStacked1003D":
                    return ChartType.AreaStacked1003D;
                case "BarClustered":
                    return ChartType.BarClustered;
                case "BarStacked":
                    return ChartType.BarStacked;
                case "BarStacked100":
                    return ChartType.BarStacked100;
                case "BarOfPie":
                    return ChartType.BarOfPie;
                case "BarClustered3D":
                    return ChartType.BarClustered3D;
                case "BarStacked3D":
                    return ChartType.BarStacked3D;
                case "BarStacked1003D":
                    return ChartType.BarStacked1003D;
                // Only this exact casing is accepted. "BoxWhisker" with a capital W falls through
                // to Invalid.
                case "Boxwhisker":
                    return ChartType.Boxwhisker;
                case "Bubble":
                    return ChartType.Bubble;
                case "Bubble3DEffect":
                    return ChartType.Bubble3DEffect;
                case "ColumnClustered":
                    return ChartType.ColumnClustered;
                case "ColumnStacked":
                    return ChartType.ColumnStacked;
                case "ColumnStacked100":
                    return ChartType.ColumnStacked100;
                // The plain column types spell out "Column", while the cone, cylinder and pyramid
                // variants use "Col". For example, "Column3D" matches but "Col3D" does not, and
                // "ConeCol" matches but "ConeColumn" does not.
                case "Column3D":
                    return ChartType.Column3D;
                case "ColumnClustered3D":
                    return ChartType.ColumnClustered3D;
                case "ColumnStacked3D":
                    return ChartType.ColumnStacked3D;
                case "ColumnStacked1003D":
                    return ChartType.ColumnStacked1003D;
                case "ConeBarClustered":
                    return ChartType.ConeBarClustered;
                case "ConeBarStacked":
                    return ChartType.ConeBarStacked;
                // Unlike the Area, Bar and Column groups, the cone, cylinder and pyramid strings
                // carry no "3D" suffix. "ConeBarStacked1003D" is not recognised.
                case "ConeBarStacked100":
                    return ChartType.ConeBarStacked100;
                case "ConeCol":
                    return ChartType.ConeCol;
                case "ConeColClustered":
                    return ChartType.ConeColClustered;
                case "ConeColStacked":
                    return ChartType.ConeColStacked;
                case "ConeColStacked100":
                    return ChartType.ConeColStacked100;
                case "CylinderBarClustered":
                    return ChartType.CylinderBarClustered;
                case "CylinderBarStacked":
                    return ChartType.CylinderBarStacked;
                case "CylinderBarStacked100":
                    return ChartType.CylinderBarStacked100;
                case "CylinderCol":
                    return ChartType.CylinderCol;
                case "CylinderColClustered":
                    return ChartType.CylinderColClustered;
                case "CylinderColStacked":
                    return ChartType.CylinderColStacked;
                case "CylinderColStacked100":
                    return ChartType.CylinderColStacked100;
                case "Doughnut":
                    return ChartType.Doughnut;
                case "DoughnutExploded":
                    return ChartType.DoughnutExploded;
                case "Funnel":
                    return ChartType.Funnel;
                case "Histogram":
                    return ChartType.Histogram;
                case "Line":
                    return ChartType.Line;
                case "LineMarkers":
                    return ChartType.LineMarkers;
                case "LineStacked":
                    return ChartType.LineStacked;
                case "LineStacked100":
                    return ChartType.LineStacked100;
                case "LineMarkersStacked":
                    return ChartType.LineMarkersStacked;
                case "LineMarkersStacked100":
                    return ChartType.LineMarkersStacked100;
                case "Line3D":
                    return ChartType.Line3D;
                case "Pareto":
                    return ChartType.Pareto;
                case "Pie":
                    return ChartType.Pie;
                case "PieExploded":
                    return ChartType.PieExploded;
                case "PieOfPie":
                    return ChartType.PieOfPie;
                case "Pie3D":
                    return ChartType.Pie3D;
                // "Exploded" comes before "3D" here, following the same order as the other
                // combined qualifiers.
                case "PieExploded3D":
                    return ChartType.PieExploded3D;
                case "PyramidBarClustered":
                    return ChartType.PyramidBarClustered;
                case "PyramidBarStacked":
                    return ChartType.PyramidBarStacked;
                case "PyramidBarStacked100":
                    return ChartType.PyramidBarStacked100;
                case "PyramidCol":
                    return ChartType.PyramidCol;
                case "PyramidColClustered":
                    return ChartType.PyramidColClustered;
                case "PyramidColStacked":
                    return ChartType.PyramidColStacked;
                case "PyramidColStacked100":
                    return ChartType.PyramidColStacked100;
                case "Radar":
                    return ChartType.Radar;
                case "RadarFilled":
                    return ChartType.RadarFilled;
                case "RadarMarkers":
                    return ChartType.RadarMarkers;
                case "RegionMap":
                    return ChartType.RegionMap;
                // The stock strings keep their letter codes in upper case, so "StockHlc" does not
                // match.
                case "StockHLC":
                    return ChartType.StockHLC;
                case "StockOHLC":
                    return ChartType.StockOHLC;
                case "StockVHLC":
                    return ChartType.StockVHLC;
                case "StockVOHLC":
                    return ChartType.StockVOHLC;
                case "Sunburst":
                    return ChartType.Sunburst;
                case "Surface":
                    return ChartType.Surface;
                case "SurfaceTopView":
                    return ChartType.SurfaceTopView;
                case "SurfaceTopViewWireframe":
                    return ChartType.SurfaceTopViewWireframe;
                case "SurfaceWireframe":
                    return ChartType.SurfaceWireframe;
                case "Treemap":
                    return ChartType.Treemap;
                case "Waterfall":
                    return ChartType.Waterfall;
                // The "XY" prefix must be upper case on both letters. "XyScatter" gives Invalid.
                case "XYScatter":
                    return ChartType.XYScatter;
                case "XYScatterLines":
                    return ChartType.XYScatterLines;
                case "XYScatterLinesNoMarkers":
                    return ChartType.XYScatterLinesNoMarkers;
                case "XYScatterSmooth":
                    return ChartType.XYScatterSmooth;
                case "XYScatterSmoothNoMarkers":
                    return ChartType.XYScatterSmoothNoMarkers;
                // Reaching here means the text was not recognised. A caller cannot tell an absent
                // value from an unrecognised one, since both become Invalid.
                default:
                    return ChartType.Invalid;
            }
        }
    }

  
}
