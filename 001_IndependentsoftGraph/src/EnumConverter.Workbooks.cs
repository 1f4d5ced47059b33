/*
 * Converts workbook and site enums to and from their strings, each string coming from atj.qum by a
 * fixed number. Each ToString method picks the key for a member with a switch or an if chain. The
 * matching Parse method compares its input against those same keys in turn and returns the first
 * match, or a fixed fallback member when nothing matches. Both directions of one enum use the same
 * keys, and the exceptions are noted at each method. ChartType is converted only to a string here,
 * and every method is static and keeps no state.
 */
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Workbooks;

internal partial class EnumConverter
{
    /// <summary>
    /// Each ChartType member listed has its own case and key. The key number is the only thing that
    /// ties a member to its output, so editing one case changes the string for that member alone.
    /// </summary>
    internal static string ChartTypeToString(ChartType value)
    {
        switch (value)
        {
            case ChartType.Area3D: return atj.qum(25955);
            case ChartType.AreaStacked3D: return atj.qum(25884);
            case ChartType.AreaStacked1003D: return atj.qum(26308);
            case ChartType.BarClustered3D: return atj.qum(26274);
            case ChartType.BarStacked3D: return atj.qum(26154);
            case ChartType.BarStacked1003D: return atj.qum(26563);
            case ChartType.Column3D: return atj.qum(26499);
            case ChartType.ColumnClustered3D: return atj.qum(26441);
            case ChartType.ColumnStacked3D: return atj.qum(26579);
            case ChartType.ColumnStacked1003D: return atj.qum(26387);
            case ChartType.Line3D: return atj.qum(25976);
            case ChartType.Pie3D: return atj.qum(24807);
            case ChartType.PieExploded3D: return atj.qum(25874);
            case ChartType.Area: return atj.qum(24827);
            case ChartType.AreaStacked: return atj.qum(24717);
            case ChartType.AreaStacked100: return atj.qum(26291);
            case ChartType.BarClustered: return atj.qum(26169);
            case ChartType.BarOfPie: return atj.qum(26522);
            case ChartType.BarStacked: return atj.qum(24645);
            case ChartType.BarStacked100: return atj.qum(25888);
            case ChartType.Boxwhisker: return atj.qum(24670);
            case ChartType.Bubble: return atj.qum(25969);
            case ChartType.Bubble3DEffect: return atj.qum(26176);
            case ChartType.ColumnClustered: return atj.qum(26595);
            case ChartType.ColumnStacked: return atj.qum(25910);
            case ChartType.ColumnStacked100: return atj.qum(26327);
            case ChartType.ConeBarClustered: return atj.qum(26342);
            case ChartType.ConeBarStacked: return atj.qum(26193);
            case ChartType.ConeBarStacked100: return atj.qum(26459);
            case ChartType.ConeCol: return atj.qum(24697);
            case ChartType.ConeColClustered: return atj.qum(26353);
            case ChartType.ConeColStacked: return atj.qum(26214);
            case ChartType.ConeColStacked100: return atj.qum(26469);
            case ChartType.CylinderBarClustered: return atj.qum(24577);
            case ChartType.CylinderBarStacked: return atj.qum(26428);
            case ChartType.CylinderBarStacked100: return atj.qum(25069);
            case ChartType.CylinderCol: return atj.qum(24705);
            case ChartType.CylinderColClustered: return atj.qum(24620);
            case ChartType.CylinderColStacked: return atj.qum(24777);
            case ChartType.CylinderColStacked100: return atj.qum(25083);
            case ChartType.Doughnut: return atj.qum(26541);
            case ChartType.DoughnutExploded: return atj.qum(26240);
            case ChartType.Funnel: return atj.qum(25870);
            case ChartType.Histogram: return atj.qum(25007);
            case ChartType.Line: return atj.qum(24822);
            case ChartType.LineMarkers: return atj.qum(24725);
            case ChartType.LineMarkersStacked: return atj.qum(24794);
            case ChartType.LineMarkersStacked100: return atj.qum(24961);
            case ChartType.LineStacked: return atj.qum(24745);
            case ChartType.LineStacked100: return atj.qum(26231);
            case ChartType.Pareto: return atj.qum(25863);
            case ChartType.Pie: return atj.qum(24915);
            case ChartType.PieExploded: return atj.qum(24765);
            case ChartType.PieOfPie: return atj.qum(26532);
            case ChartType.PyramidBarClustered: return atj.qum(24943);
            case ChartType.PyramidBarStacked: return atj.qum(26487);
            case ChartType.PyramidBarStacked100: return atj.qum(24635);
            case ChartType.PyramidCol: return atj.qum(24659);
            case ChartType.PyramidColClustered: return atj.qum(24955);
            case ChartType.PyramidColStacked: return atj.qum(26369);
            case ChartType.PyramidColStacked100: return atj.qum(25030);
            case ChartType.Radar: return atj.qum(24829);
            case ChartType.RadarFilled: return atj.qum(24753);
            case ChartType.RadarMarkers: return atj.qum(26572);
            case ChartType.RegionMap: return atj.qum(24993);
            case ChartType.StockHLC: return atj.qum(26559);
            case ChartType.StockOHLC: return atj.qum(25019);
            case ChartType.StockVHLC: return atj.qum(24909);
            case ChartType.StockVOHLC: return atj.qum(24676);
            case ChartType.Sunburst: return atj.qum(26550);
            case ChartType.Surface: return atj.qum(24689);
            case ChartType.SurfaceTopView: return atj.qum(26116);
            case ChartType.SurfaceTopViewWireframe: return atj.qum(24839);
            case ChartType.SurfaceWireframe: return atj.qum(26259);
            case ChartType.Treemap: return atj.qum(24585);
            case ChartType.Waterfall: return atj.qum(24903);
            case ChartType.XYScatter: return atj.qum(24921);
            case ChartType.XYScatterLines: return atj.qum(26133);
            case ChartType.XYScatterLinesNoMarkers: return atj.qum(24879);
            case ChartType.XYScatterSmooth: return atj.qum(26611);
            case ChartType.XYScatterSmoothNoMarkers: return atj.qum(24887);
            // Reached by any value with no case above, such as (ChartType)999, which then gets key
            // 25320 instead of throwing.
            default: return atj.qum(25320);
        }
    }

    /// <summary>
    /// The string == operator compares ordinally and case-sensitively. Input that differs only in
    /// case from a key, null, or any unlisted string therefore becomes Fit. None is never returned,
    /// because no key is tested for it.
    /// </summary>
    internal static ChartFittingMode ParseChartFittingMode(string value)
    {
        // Uses the same keys 25312 and 25335 that ChartFittingModeToString writes for FitAndCenter
        // and Fill.
        if (value == atj.qum(25312))
        {
            return ChartFittingMode.FitAndCenter;
        }
        if (value == atj.qum(25335))
        {
            return ChartFittingMode.Fill;
        }
        return ChartFittingMode.Fit;
    }

    internal static string ChartFittingModeToString(ChartFittingMode value)
    {
        switch (value)
        {
            case ChartFittingMode.FitAndCenter: return atj.qum(25312);
            case ChartFittingMode.Fill: return atj.qum(25335);
            // Fit, None and any undefined value all land here, so they are written with the same
            // key 25330.
            default: return atj.qum(25330);
        }
    }

    /// <summary>
    /// Tests six keys in turn and returns Unknown when none match. The key 25220 written for
    /// Unknown is not among the tests, so Unknown is reached only through the fallback.
    /// </summary>
    internal static CellValueType ParseCellValueType(string value)
    {
        if (value == atj.qum(25230))
        {
            return CellValueType.Empty;
        }
        if (value == atj.qum(25619))
        {
            return CellValueType.String;
        }
        if (value == atj.qum(25751))
        {
            return CellValueType.Integer;
        }
        if (value == atj.qum(25817))
        {
            return CellValueType.Double;
        }
        if (value == atj.qum(25759))
        {
            return CellValueType.Boolean;
        }
        if (value == atj.qum(25765))
        {
            return CellValueType.Error;
        }
        return CellValueType.Unknown;
    }

    internal static string CellValueTypeToString(CellValueType value)
    {
        switch (value)
        {
            case CellValueType.Empty: return atj.qum(25230);
            case CellValueType.String: return atj.qum(25619);
            case CellValueType.Integer: return atj.qum(25751);
            case CellValueType.Double: return atj.qum(25817);
            case CellValueType.Boolean: return atj.qum(25759);
            case CellValueType.Error: return atj.qum(25765);
            // Unknown and any undefined value share key 25220.
            default: return atj.qum(25220);
        }
    }

    /// <summary>
    /// Only Automatic and AutomaticExceptTables are matched by key. Any other input, null included,
    /// is read as Manual.
    /// </summary>
    internal static CalculationMode ParseCalculationMode(string value)
    {
        if (value == atj.qum(25244))
        {
            return CalculationMode.Automatic;
        }
        if (value == atj.qum(25238))
        {
            return CalculationMode.AutomaticExceptTables;
        }
        return CalculationMode.Manual;
    }

    /// <summary>
    /// An if chain with the same effect as a switch: Manual and any undefined value both return key
    /// 25276.
    /// </summary>
    internal static string CalculationModeToString(CalculationMode value)
    {
        if (value == CalculationMode.Automatic)
        {
            return atj.qum(25244);
        }
        if (value == CalculationMode.AutomaticExceptTables)
        {
            return atj.qum(25238);
        }
        return atj.qum(25276);
    }

    /// <summary>
    /// Reuses the keys that ParseCellValueType tests for String, Integer, Double and Boolean. The
    /// same input string therefore gives the like-named member of either enum. Input matching none
    /// of the four becomes Range.
    /// </summary>
    internal static ReferenceType ParseReferenceType(string value)
    {
        if (value == atj.qum(25619))
        {
            return ReferenceType.String;
        }
        if (value == atj.qum(25751))
        {
            return ReferenceType.Integer;
        }
        if (value == atj.qum(25817))
        {
            return ReferenceType.Double;
        }
        if (value == atj.qum(25759))
        {
            return ReferenceType.Boolean;
        }
        return ReferenceType.Range;
    }

    internal static string ReferenceTypeToString(ReferenceType value)
    {
        switch (value)
        {
            case ReferenceType.String: return atj.qum(25619);
            case ReferenceType.Integer: return atj.qum(25751);
            case ReferenceType.Double: return atj.qum(25817);
            case ReferenceType.Boolean: return atj.qum(25759);
            // Range shares this default with undefined values and is written as key 25269.
            default: return atj.qum(25269);
        }
    }

    /// <summary>
    /// Input matching neither the VeryHidden nor the Hidden key, null included, is read as Visible.
    /// </summary>
    internal static WorksheetVisibility ParseWorksheetVisibility(string value)
    {
        if (value == atj.qum(25267))
        {
            return WorksheetVisibility.VeryHidden;
        }
        if (value == atj.qum(25156))
        {
            return WorksheetVisibility.Hidden;
        }
        return WorksheetVisibility.Visible;
    }

    internal static string WorksheetVisibilityToString(WorksheetVisibility value)
    {
        if (value == WorksheetVisibility.Hidden)
        {
            return atj.qum(25156);
        }
        if (value == WorksheetVisibility.VeryHidden)
        {
            return atj.qum(25267);
        }
        // Visible and undefined values return key 25181, which ParseWorksheetVisibility never
        // tests; Visible is reached there only through the fallback.
        return atj.qum(25181);
    }

    /// <summary>
    /// Unmatched input falls back to FullRebuild, the last member of the enum, not to its first
    /// member Recalculate.
    /// </summary>
    internal static CalculationType ParseCalculationType(string value)
    {
        if (value == atj.qum(25173))
        {
            return CalculationType.Recalculate;
        }
        if (value == atj.qum(25193))
        {
            return CalculationType.Full;
        }
        return CalculationType.FullRebuild;
    }

    internal static string CalculationTypeToString(CalculationType value)
    {
        if (value == CalculationType.Recalculate)
        {
            return atj.qum(25173);
        }
        if (value == CalculationType.Full)
        {
            return atj.qum(25193);
        }
        // FullRebuild and any undefined value share key 25188.
        return atj.qum(25188);
    }

    /// <summary>
    /// Only the rich-text key is tested. Every other input, null included, becomes Plain, which
    /// TextTypeToString writes with key 28753.
    /// </summary>
    internal static TextType ParseTextType(string value)
    {
        if (value == atj.qum(25208))
        {
            return TextType.RichText;
        }
        return TextType.Plain;
    }

    internal static string TextTypeToString(TextType value)
    {
        if (value == TextType.RichText)
        {
            return atj.qum(25208);
        }
        return atj.qum(28753);
    }

    /// <summary>
    /// Only the PeopleAndGroups key is tested. Anything else becomes PeopleOnly, which
    /// PersonOrGroupChooseFromTypeToString writes with key 25091.
    /// </summary>
    internal static PersonOrGroupChooseFromType ParsePersonOrGroupChooseFromType(string value)
    {
        if (value == atj.qum(25203))
        {
            return PersonOrGroupChooseFromType.PeopleAndGroups;
        }
        return PersonOrGroupChooseFromType.PeopleOnly;
    }

    internal static string PersonOrGroupChooseFromTypeToString(PersonOrGroupChooseFromType value)
    {
        if (value == PersonOrGroupChooseFromType.PeopleAndGroups)
        {
            return atj.qum(25203);
        }
        return atj.qum(25091);
    }

    /// <summary>
    /// The null guard returns the same member as the final fallback, so it only skips the eighteen
    /// comparisons. NameWithPresence also has its own key 25472, so an exact match and unrecognised
    /// input both give it.
    /// </summary>
    internal static PersonOrGroupDisplayAs ParsePersonOrGroupDisplayAs(string value)
    {
        if (value == null)
        {
            return PersonOrGroupDisplayAs.NameWithPresence;
        }
        if (value == atj.qum(25108))
        {
            return PersonOrGroupDisplayAs.Account;
        }
        if (value == atj.qum(25132))
        {
            return PersonOrGroupDisplayAs.Department;
        }
        if (value == atj.qum(25146))
        {
            return PersonOrGroupDisplayAs.FirstName;
        }
        if (value == atj.qum(27096))
        {
            return PersonOrGroupDisplayAs.Id;
        }
        if (value == atj.qum(25560))
        {
            return PersonOrGroupDisplayAs.LastName;
        }
        if (value == atj.qum(25578))
        {
            return PersonOrGroupDisplayAs.MobilePhone;
        }
        if (value == atj.qum(28785))
        {
            return PersonOrGroupDisplayAs.Name;
        }
        if (value == atj.qum(25598))
        {
            return PersonOrGroupDisplayAs.NameWithPictureAndDetails;
        }
        if (value == atj.qum(25472))
        {
            return PersonOrGroupDisplayAs.NameWithPresence;
        }
        if (value == atj.qum(27376))
        {
            return PersonOrGroupDisplayAs.Office;
        }
        if (value == atj.qum(25491))
        {
            return PersonOrGroupDisplayAs.PictureOnly36x36;
        }
        if (value == atj.qum(25506))
        {
            return PersonOrGroupDisplayAs.PictureOnly48x48;
        }
        if (value == atj.qum(25421))
        {
            return PersonOrGroupDisplayAs.PictureOnly72x72;
        }
        if (value == atj.qum(25121))
        {
            return PersonOrGroupDisplayAs.SipAddress;
        }
        if (value == atj.qum(25436))
        {
            return PersonOrGroupDisplayAs.Title;
        }
        if (value == atj.qum(25555))
        {
            return PersonOrGroupDisplayAs.Username;
        }
        if (value == atj.qum(25548))
        {
            return PersonOrGroupDisplayAs.WorkEmail;
        }
        if (value == atj.qum(25542))
        {
            return PersonOrGroupDisplayAs.WorkPhone;
        }
        return PersonOrGroupDisplayAs.NameWithPresence;
    }

    /// <summary>
    /// Each of the 18 members has its own case, using the key its parser tests. The default repeats
    /// the NameWithPresence key 25472, so an undefined value is written as NameWithPresence.
    /// </summary>
    internal static string PersonOrGroupDisplayAsToString(PersonOrGroupDisplayAs value)
    {
        switch (value)
        {
            case PersonOrGroupDisplayAs.Account: return atj.qum(25108);
            case PersonOrGroupDisplayAs.Department: return atj.qum(25132);
            case PersonOrGroupDisplayAs.FirstName: return atj.qum(25146);
            case PersonOrGroupDisplayAs.Id: return atj.qum(27096);
            case PersonOrGroupDisplayAs.LastName: return atj.qum(25560);
            case PersonOrGroupDisplayAs.MobilePhone: return atj.qum(25578);
            case PersonOrGroupDisplayAs.Name: return atj.qum(28785);
            case PersonOrGroupDisplayAs.NameWithPictureAndDetails: return atj.qum(25598);
            case PersonOrGroupDisplayAs.NameWithPresence: return atj.qum(25472);
            case PersonOrGroupDisplayAs.Office: return atj.qum(27376);
            case PersonOrGroupDisplayAs.PictureOnly36x36: return atj.qum(25491);
            case PersonOrGroupDisplayAs.PictureOnly48x48: return atj.qum(25506);
            case PersonOrGroupDisplayAs.PictureOnly72x72: return atj.qum(25421);
            case PersonOrGroupDisplayAs.SipAddress: return atj.qum(25121);
            case PersonOrGroupDisplayAs.Title: return atj.qum(25436);
            case PersonOrGroupDisplayAs.Username: return atj.qum(25555);
            case PersonOrGroupDisplayAs.WorkEmail: return atj.qum(25548);
            case PersonOrGroupDisplayAs.WorkPhone: return atj.qum(25542);
            default: return atj.qum(25472);
        }
    }
}
