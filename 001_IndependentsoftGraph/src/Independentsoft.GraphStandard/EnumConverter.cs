using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Workbooks;

internal partial class EnumConverter
{
    internal static string ChartTypeToString(ChartType value)
    {
        switch (value)
        {
            case ChartType.Area3D: return Strings.Get(25955);
            case ChartType.AreaStacked3D: return Strings.Get(25884);
            case ChartType.AreaStacked1003D: return Strings.Get(26308);
            case ChartType.BarClustered3D: return Strings.Get(26274);
            case ChartType.BarStacked3D: return Strings.Get(26154);
            case ChartType.BarStacked1003D: return Strings.Get(26563);
            case ChartType.Column3D: return Strings.Get(26499);
            case ChartType.ColumnClustered3D: return Strings.Get(26441);
            case ChartType.ColumnStacked3D: return Strings.Get(25310);
            case ChartType.ColumnStacked1003D: return Strings.Get(26387);
            case ChartType.Line3D: return Strings.Get(25976);
            case ChartType.Pie3D: return Strings.Get(24807);
            case ChartType.PieExploded3D: return Strings.Get(25874);
            case ChartType.Area: return Strings.Get(24827);
            case ChartType.AreaStacked: return Strings.Get(24717);
            case ChartType.AreaStacked100: return Strings.Get(26291);
            case ChartType.BarClustered: return Strings.Get(26169);
            case ChartType.BarOfPie: return Strings.Get(26522);
            case ChartType.BarStacked: return Strings.Get(24645);
            case ChartType.BarStacked100: return Strings.Get(25888);
            case ChartType.Boxwhisker: return Strings.Get(24670);
            case ChartType.Bubble: return Strings.Get(25969);
            case ChartType.Bubble3DEffect: return Strings.Get(26176);
            case ChartType.ColumnClustered: return Strings.Get(26595);
            case ChartType.ColumnStacked: return Strings.Get(25910);
            case ChartType.ColumnStacked100: return Strings.Get(26327);
            case ChartType.ConeBarClustered: return Strings.Get(26342);
            case ChartType.ConeBarStacked: return Strings.Get(26193);
            case ChartType.ConeBarStacked100: return Strings.Get(26459);
            case ChartType.ConeCol: return Strings.Get(24697);
            case ChartType.ConeColClustered: return Strings.Get(26353);
            case ChartType.ConeColStacked: return Strings.Get(26214);
            case ChartType.ConeColStacked100: return Strings.Get(26469);
            case ChartType.CylinderBarClustered: return Strings.Get(24577);
            case ChartType.CylinderBarStacked: return Strings.Get(26428);
            case ChartType.CylinderBarStacked100: return Strings.Get(25069);
            case ChartType.CylinderCol: return Strings.Get(24705);
            case ChartType.CylinderColClustered: return Strings.Get(24620);
            case ChartType.CylinderColStacked: return Strings.Get(24777);
            case ChartType.CylinderColStacked100: return Strings.Get(25083);
            case ChartType.Doughnut: return Strings.Get(26541);
            case ChartType.DoughnutExploded: return Strings.Get(26240);
            case ChartType.Funnel: return Strings.Get(25870);
            case ChartType.Histogram: return Strings.Get(25007);
            case ChartType.Line: return Strings.Get(24822);
            case ChartType.LineMarkers: return Strings.Get(24725);
            case ChartType.LineMarkersStacked: return Strings.Get(24794);
            case ChartType.LineMarkersStacked100: return Strings.Get(24961);
            case ChartType.LineStacked: return Strings.Get(24745);
            case ChartType.LineStacked100: return Strings.Get(26231);
            case ChartType.Pareto: return Strings.Get(25863);
            case ChartType.Pie: return Strings.Get(24915);
            case ChartType.PieExploded: return Strings.Get(24765);
            case ChartType.PieOfPie: return Strings.Get(26532);
            case ChartType.PyramidBarClustered: return Strings.Get(24943);
            case ChartType.PyramidBarStacked: return Strings.Get(26487);
            case ChartType.PyramidBarStacked100: return Strings.Get(24635);
            case ChartType.PyramidCol: return Strings.Get(24659);
            case ChartType.PyramidColClustered: return Strings.Get(24955);
            case ChartType.PyramidColStacked: return Strings.Get(26369);
            case ChartType.PyramidColStacked100: return Strings.Get(25030);
            case ChartType.Radar: return Strings.Get(24829);
            case ChartType.RadarFilled: return Strings.Get(24753);
            case ChartType.RadarMarkers: return Strings.Get(26572);
            case ChartType.RegionMap: return Strings.Get(24993);
            case ChartType.StockHLC: return Strings.Get(26559);
            case ChartType.StockOHLC: return Strings.Get(25019);
            case ChartType.StockVHLC: return Strings.Get(24909);
            case ChartType.StockVOHLC: return Strings.Get(24676);
            case ChartType.Sunburst: return Strings.Get(26550);
            case ChartType.Surface: return Strings.Get(24689);
            case ChartType.SurfaceTopView: return Strings.Get(26116);
            case ChartType.SurfaceTopViewWireframe: return Strings.Get(24839);
            case ChartType.SurfaceWireframe: return Strings.Get(26259);
            case ChartType.Treemap: return Strings.Get(24585);
            case ChartType.Waterfall: return Strings.Get(24903);
            case ChartType.XYScatter: return Strings.Get(24921);
            case ChartType.XYScatterLines: return Strings.Get(26133);
            case ChartType.XYScatterLinesNoMarkers: return Strings.Get(24879);
            case ChartType.XYScatterSmooth: return Strings.Get(26611);
            case ChartType.XYScatterSmoothNoMarkers: return Strings.Get(24887);
            default: return Strings.Get(25320);
        }
    }

    internal static ChartFittingMode ParseChartFittingMode(string value)
    {
        if (value == Strings.Get(25312))
        {
            return ChartFittingMode.FitAndCenter;
        }
        if (value == Strings.Get(25335))
        {
            return ChartFittingMode.Fill;
        }
        return ChartFittingMode.Fit;
    }

    internal static string ChartFittingModeToString(ChartFittingMode value)
    {
        switch (value)
        {
            case ChartFittingMode.FitAndCenter: return Strings.Get(25312);
            case ChartFittingMode.Fill: return Strings.Get(25335);
            default: return Strings.Get(25330);
        }
    }

    internal static CellValueType ParseCellValueType(string value)
    {
        if (value == Strings.Get(25230))
        {
            return CellValueType.Empty;
        }
        if (value == Strings.Get(25619))
        {
            return CellValueType.String;
        }
        if (value == Strings.Get(25751))
        {
            return CellValueType.Integer;
        }
        if (value == Strings.Get(25817))
        {
            return CellValueType.Double;
        }
        if (value == Strings.Get(25759))
        {
            return CellValueType.Boolean;
        }
        if (value == Strings.Get(25765))
        {
            return CellValueType.Error;
        }
        return CellValueType.Unknown;
    }

    internal static string CellValueTypeToString(CellValueType value)
    {
        switch (value)
        {
            case CellValueType.Empty: return Strings.Get(25230);
            case CellValueType.String: return Strings.Get(25619);
            case CellValueType.Integer: return Strings.Get(25751);
            case CellValueType.Double: return Strings.Get(25817);
            case CellValueType.Boolean: return Strings.Get(25759);
            case CellValueType.Error: return Strings.Get(25765);
            default: return Strings.Get(25220);
        }
    }

    internal static CalculationMode ParseCalculationMode(string value)
    {
        if (value == Strings.Get(25244))
        {
            return CalculationMode.Automatic;
        }
        if (value == Strings.Get(25238))
        {
            return CalculationMode.AutomaticExceptTables;
        }
        return CalculationMode.Manual;
    }

    internal static string CalculationModeToString(CalculationMode value)
    {
        if (value == CalculationMode.Automatic)
        {
            return Strings.Get(25244);
        }
        if (value == CalculationMode.AutomaticExceptTables)
        {
            return Strings.Get(25238);
        }
        return Strings.Get(25276);
    }

    internal static ReferenceType ParseReferenceType(string value)
    {
        if (value == Strings.Get(25619))
        {
            return ReferenceType.String;
        }
        if (value == Strings.Get(25751))
        {
            return ReferenceType.Integer;
        }
        if (value == Strings.Get(25817))
        {
            return ReferenceType.Double;
        }
        if (value == Strings.Get(25759))
        {
            return ReferenceType.Boolean;
        }
        return ReferenceType.Range;
    }

    internal static string ReferenceTypeToString(ReferenceType value)
    {
        switch (value)
        {
            case ReferenceType.String: return Strings.Get(25619);
            case ReferenceType.Integer: return Strings.Get(25751);
            case ReferenceType.Double: return Strings.Get(25817);
            case ReferenceType.Boolean: return Strings.Get(25759);
            default: return Strings.Get(25269);
        }
    }

    internal static WorksheetVisibility ParseWorksheetVisibility(string value)
    {
        if (value == Strings.Get(25267))
        {
            return WorksheetVisibility.VeryHidden;
        }
        if (value == Strings.Get(25156))
        {
            return WorksheetVisibility.Hidden;
        }
        return WorksheetVisibility.Visible;
    }

    internal static string WorksheetVisibilityToString(WorksheetVisibility value)
    {
        if (value == WorksheetVisibility.Hidden)
        {
            return Strings.Get(25156);
        }
        if (value == WorksheetVisibility.VeryHidden)
        {
            return Strings.Get(25267);
        }
        return Strings.Get(25181);
    }

    internal static CalculationType ParseCalculationType(string value)
    {
        if (value == Strings.Get(25173))
        {
            return CalculationType.Recalculate;
        }
        if (value == Strings.Get(25193))
        {
            return CalculationType.Full;
        }
        return CalculationType.FullRebuild;
    }

    internal static string CalculationTypeToString(CalculationType value)
    {
        if (value == CalculationType.Recalculate)
        {
            return Strings.Get(25173);
        }
        if (value == CalculationType.Full)
        {
            return Strings.Get(25193);
        }
        return Strings.Get(25188);
    }

    internal static TextType ParseTextType(string value)
    {
        if (value == Strings.Get(25208))
        {
            return TextType.RichText;
        }
        return TextType.Plain;
    }

    internal static string TextTypeToString(TextType value)
    {
        if (value == TextType.RichText)
        {
            return Strings.Get(25208);
        }
        return Strings.Get(28753);
    }

    internal static PersonOrGroupChooseFromType ParsePersonOrGroupChooseFromType(string value)
    {
        if (value == Strings.Get(25203))
        {
            return PersonOrGroupChooseFromType.PeopleAndGroups;
        }
        return PersonOrGroupChooseFromType.PeopleOnly;
    }

    internal static string PersonOrGroupChooseFromTypeToString(PersonOrGroupChooseFromType value)
    {
        if (value == PersonOrGroupChooseFromType.PeopleAndGroups)
        {
            return Strings.Get(25203);
        }
        return Strings.Get(25091);
    }

    internal static PersonOrGroupDisplayAs ParsePersonOrGroupDisplayAs(string value)
    {
        if (value == null)
        {
            return PersonOrGroupDisplayAs.NameWithPresence;
        }
        if (value == Strings.Get(25108))
        {
            return PersonOrGroupDisplayAs.Account;
        }
        if (value == Strings.Get(25132))
        {
            return PersonOrGroupDisplayAs.Department;
        }
        if (value == Strings.Get(25146))
        {
            return PersonOrGroupDisplayAs.FirstName;
        }
        if (value == Strings.Get(27096))
        {
            return PersonOrGroupDisplayAs.Id;
        }
        if (value == Strings.Get(25560))
        {
            return PersonOrGroupDisplayAs.LastName;
        }
        if (value == Strings.Get(25578))
        {
            return PersonOrGroupDisplayAs.MobilePhone;
        }
        if (value == Strings.Get(28785))
        {
            return PersonOrGroupDisplayAs.Name;
        }
        if (value == Strings.Get(25598))
        {
            return PersonOrGroupDisplayAs.NameWithPictureAndDetails;
        }
        if (value == Strings.Get(25472))
        {
            return PersonOrGroupDisplayAs.NameWithPresence;
        }
        if (value == Strings.Get(27376))
        {
            return PersonOrGroupDisplayAs.Office;
        }
        if (value == Strings.Get(25491))
        {
            return PersonOrGroupDisplayAs.PictureOnly36x36;
        }
        if (value == Strings.Get(25506))
        {
            return PersonOrGroupDisplayAs.PictureOnly48x48;
        }
        if (value == Strings.Get(25421))
        {
            return PersonOrGroupDisplayAs.PictureOnly72x72;
        }
        if (value == Strings.Get(25121))
        {
            return PersonOrGroupDisplayAs.SipAddress;
        }
        if (value == Strings.Get(25436))
        {
            return PersonOrGroupDisplayAs.Title;
        }
        if (value == Strings.Get(25555))
        {
            return PersonOrGroupDisplayAs.Username;
        }
        if (value == Strings.Get(25548))
        {
            return PersonOrGroupDisplayAs.WorkEmail;
        }
        if (value == Strings.Get(25542))
        {
            return PersonOrGroupDisplayAs.WorkPhone;
        }
        return PersonOrGroupDisplayAs.NameWithPresence;
    }

    internal static string PersonOrGroupDisplayAsToString(PersonOrGroupDisplayAs value)
    {
        switch (value)
        {
            case PersonOrGroupDisplayAs.Account: return Strings.Get(25108);
            case PersonOrGroupDisplayAs.Department: return Strings.Get(25132);
            case PersonOrGroupDisplayAs.FirstName: return Strings.Get(25146);
            case PersonOrGroupDisplayAs.Id: return Strings.Get(27096);
            case PersonOrGroupDisplayAs.LastName: return Strings.Get(25560);
            case PersonOrGroupDisplayAs.MobilePhone: return Strings.Get(25578);
            case PersonOrGroupDisplayAs.Name: return Strings.Get(28785);
            case PersonOrGroupDisplayAs.NameWithPictureAndDetails: return Strings.Get(25598);
            case PersonOrGroupDisplayAs.NameWithPresence: return Strings.Get(25472);
            case PersonOrGroupDisplayAs.Office: return Strings.Get(27376);
            case PersonOrGroupDisplayAs.PictureOnly36x36: return Strings.Get(25491);
            case PersonOrGroupDisplayAs.PictureOnly48x48: return Strings.Get(25506);
            case PersonOrGroupDisplayAs.PictureOnly72x72: return Strings.Get(25421);
            case PersonOrGroupDisplayAs.SipAddress: return Strings.Get(25121);
            case PersonOrGroupDisplayAs.Title: return Strings.Get(25436);
            case PersonOrGroupDisplayAs.Username: return Strings.Get(25555);
            case PersonOrGroupDisplayAs.WorkEmail: return Strings.Get(25434);
            case PersonOrGroupDisplayAs.WorkPhone: return Strings.Get(25452);
            default: return Strings.Get(25472);
        }
    }
}
