/*
 * Declares the public workbook enums, several of which EnumConverter maps to and from strings.
 * Values follow declaration order, so default(CalculationMode) is Automatic and
 * default(CellValueType) is Boolean, yet their parsers fall back to Manual and Unknown.
 */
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
    Fit, Fill, FitAndCenter, None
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
