using System;

namespace Independentsoft.Graph.Workbooks;

public enum BindingType
{
    Range, Table, Text
}

public enum CalculationMode
{
    Automatic, AutomaticExceptTables, Manual
}

public enum CalculationType
{
    Recalculate, Full, FullRebuild
}

public enum CellValueType
{
    Boolean, Double, Empty, Error, Integer, String, Unknown
}

public enum ChartFittingMode
{
    Fit, Fill, FitAndCenter
}

public enum ChartType
{
    Area, Area3D, AreaStacked, AreaStacked100, AreaStacked1003D, AreaStacked3D, BarClustered, BarClustered3D, BarOfPie, BarStacked, BarStacked100, BarStacked1003D, BarStacked3D, Boxwhisker, Bubble, Bubble3DEffect, Column3D, ColumnClustered, ColumnClustered3D, ColumnStacked, ColumnStacked100, ColumnStacked1003D, ColumnStacked3D, ConeBarClustered, ConeBarStacked, ConeBarStacked100, ConeCol, ConeColClustered, ConeColStacked, ConeColStacked100, CylinderBarClustered, CylinderBarStacked, CylinderBarStacked100, CylinderCol, CylinderColClustered, CylinderColStacked, CylinderColStacked100, Doughnut, DoughnutExploded, Funnel, Histogram, Line, Line3D, LineMarkers, LineMarkersStacked, LineMarkersStacked100, LineStacked, LineStacked100, Pareto, Pie, Pie3D, PieExploded, PieExploded3D, PieOfPie, PyramidBarClustered, PyramidBarStacked, PyramidBarStacked100, PyramidCol, PyramidColClustered, PyramidColStacked, PyramidColStacked100, Radar, RadarFilled, RadarMarkers, RegionMap, StockHLC, StockOHLC, StockVHLC, StockVOHLC, Sunburst, Surface, SurfaceTopView, SurfaceTopViewWireframe, SurfaceWireframe, Treemap, Waterfall, XYScatter, XYScatterLines, XYScatterLinesNoMarkers, XYScatterSmooth, XYScatterSmoothNoMarkers
}

public enum ReferenceType
{
    Boolean, Double, Integer, Range, String
}

public enum WorkbookFunctionResultValueType
{
    Array, Empty, Error, Logical, Number, String, Table
}

public enum WorksheetVisibility
{
    Visible, Hidden, VeryHidden
}
