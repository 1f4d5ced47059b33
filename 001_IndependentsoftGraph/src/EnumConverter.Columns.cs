/*
 * Translates between the lower-camel-case strings used for column and list settings and the
 * matching enum values in the Sites namespace, so text read from a payload becomes a typed value
 * and a typed value can be written back. Each pair of methods is self-contained and shares no
 * state, so they can be called in any order and from any thread. Every Parse method compares its
 * input against fixed literals with C# string equality, which is ordinal and case-sensitive, and
 * returns the first match. Input that matches nothing, including null or an empty string, falls
 * through to a fixed fallback member rather than throwing. Each Format method maps an enum value
 * back to its literal, and sends any value it does not name to the same text the matching Parse
 * treats as its fallback.
 */
using System;
internal partial class EnumConverter
{
  /// <summary>
  /// Maps a decimal-places setting to the enum. Only the exact lowercase words "none" through
  /// "five" are recognised, so "Two" or "2" both yield Automatic.
  /// </summary>
  internal static Independentsoft.Graph.Sites.NumberDecimalPlaces ParseNumberDecimalPlaces(string value)
  {
    // Each immediately invoked lambda only returns its literal, so this test is simply value equal
    // to "none". A null value compares unequal to every literal and reaches the final else.
    if (value == ((Func<string>)(() =>
    {
      return "none";
    }))())
    {
      return Independentsoft.Graph.Sites.NumberDecimalPlaces.None;
    }
    else if (value == ((Func<string>)(() =>
    {
      return "one";
    }))())
    {
      return Independentsoft.Graph.Sites.NumberDecimalPlaces.One;
    }
    else if (value == ((Func<string>)(() =>
    {
      return "two";
    }))())
    {
      return Independentsoft.Graph.Sites.NumberDecimalPlaces.Two;
    }
    else if (value == ((Func<string>)(() =>
    {
      return "three";
    }))())
    {
      return Independentsoft.Graph.Sites.NumberDecimalPlaces.Three;
    }
    else if (value == ((Func<string>)(() =>
    {
      return "four";
    }))())
    {
      return Independentsoft.Graph.Sites.NumberDecimalPlaces.Four;
    }
    else if (value == ((Func<string>)(() =>
    {
      return "five";
    }))())
    {
      return Independentsoft.Graph.Sites.NumberDecimalPlaces.Five;
    }
    else
    {
      // Reached for "automatic" as well as for any unknown, differently cased, empty or null
      // input, so "automatic" needs no branch of its own to round-trip.
      return Independentsoft.Graph.Sites.NumberDecimalPlaces.Automatic;
    }
  }

  /// <summary>
  /// Inverse of ParseNumberDecimalPlaces: for each member handled here, parsing the returned text
  /// gives back the same member, e.g. Three gives "three", which parses to Three.
  /// </summary>
  internal static string FormatNumberDecimalPlaces(Independentsoft.Graph.Sites.NumberDecimalPlaces value)
  {
    // The switch tests exact enum values, so a value cast from an integer that matches no case
    // label is still formatted rather than rejected.
    switch (value)
    {
      case Independentsoft.Graph.Sites.NumberDecimalPlaces.None:
        return ((Func<string>)(() =>
        {
          return "none";
        }))();
      case Independentsoft.Graph.Sites.NumberDecimalPlaces.One:
        return ((Func<string>)(() =>
        {
          return "one";
        }))();
      case Independentsoft.Graph.Sites.NumberDecimalPlaces.Two:
        return ((Func<string>)(() =>
        {
          return "two";
        }))();
      case Independentsoft.Graph.Sites.NumberDecimalPlaces.Three:
        return ((Func<string>)(() =>
        {
          return "three";
        }))();
      case Independentsoft.Graph.Sites.NumberDecimalPlaces.Four:
        return ((Func<string>)(() =>
        {
          return "four";
        }))();
      case Independentsoft.Graph.Sites.NumberDecimalPlaces.Five:
        return ((Func<string>)(() =>
        {
          return "five";
        }))();
      // Covers Automatic and any undefined value alike, producing "automatic", which
      // ParseNumberDecimalPlaces turns back into Automatic through its fallback.
      default:
        return ((Func<string>)(() =>
        {
          return "automatic";
        }))();
    }
  }

  /// <summary>
  /// Two-way choice: only the exact text "percentage" selects Percentage, and every other input,
  /// including "number", null and "Percentage", selects Number.
  /// </summary>
  internal static Independentsoft.Graph.Sites.NumberDisplayAs ParseNumberDisplayAs(string value)
  {
    if (value == ((Func<string>)(() =>
    {
      return "percentage";
    }))())
    {
      return Independentsoft.Graph.Sites.NumberDisplayAs.Percentage;
    }
    else
    {
      // Number is the fallback, so "number" and any unrecognised text both land here.
      return Independentsoft.Graph.Sites.NumberDisplayAs.Number;
    }
  }

  /// <summary>
  /// Any value other than Percentage, including undefined ones, is written as "number", matching
  /// the fallback in ParseNumberDisplayAs.
  /// </summary>
  internal static string FormatNumberDisplayAs(Independentsoft.Graph.Sites.NumberDisplayAs value)
  {
    if (value == Independentsoft.Graph.Sites.NumberDisplayAs.Percentage)
    {
      return ((Func<string>)(() =>
      {
        return "percentage";
      }))();
    }
    else
    {
      return ((Func<string>)(() =>
      {
        return "number";
      }))();
    }
  }

  /// <summary>
  /// "friendly" and "standard" are the only literals tested; anything else, including "default" and
  /// null, gives Default.
  /// </summary>
  internal static Independentsoft.Graph.Sites.DateTimeDisplayAs ParseDateTimeDisplayAs(string value)
  {
    if (value == ((Func<string>)(() =>
    {
      return "friendly";
    }))())
    {
      return Independentsoft.Graph.Sites.DateTimeDisplayAs.Friendly;
    }
    else if (value == ((Func<string>)(() =>
    {
      return "standard";
    }))())
    {
      return Independentsoft.Graph.Sites.DateTimeDisplayAs.Standard;
    }
    else
    {
      // Default is the fallback, so the "default" written by FormatDateTimeDisplayAs round-trips
      // through this branch.
      return Independentsoft.Graph.Sites.DateTimeDisplayAs.Default;
    }
  }

  /// <summary>
  /// Standard is tested before Friendly, but the two tests cannot both hold, so the order does not
  /// change the result.
  /// </summary>
  internal static string FormatDateTimeDisplayAs(Independentsoft.Graph.Sites.DateTimeDisplayAs value)
  {
    if (value == Independentsoft.Graph.Sites.DateTimeDisplayAs.Standard)
    {
      return ((Func<string>)(() =>
      {
        return "standard";
      }))();
    }
    else if (value == Independentsoft.Graph.Sites.DateTimeDisplayAs.Friendly)
    {
      return ((Func<string>)(() =>
      {
        return "friendly";
      }))();
    }
    else
    {
      // Default and any value outside the two named members are written as "default".
      return ((Func<string>)(() =>
      {
        return "default";
      }))();
    }
  }

  /// <summary>
  /// Note the mixed casing of the expected literals: "dropdownMenu" has a lowercase d in "down", so
  /// "dropDownMenu" is not recognised and yields CheckBoxes.
  /// </summary>
  internal static Independentsoft.Graph.Sites.ChoicesDisplayAs ParseChoicesDisplayAs(string value)
  {
    if (value == ((Func<string>)(() =>
    {
      return "radioButtons";
    }))())
    {
      return Independentsoft.Graph.Sites.ChoicesDisplayAs.RadioButtons;
    }
    else if (value == ((Func<string>)(() =>
    {
      return "dropdownMenu";
    }))())
    {
      return Independentsoft.Graph.Sites.ChoicesDisplayAs.DropDownMenu;
    }
    else
    {
      // CheckBoxes is the fallback, which is how the "checkBoxes" text from FormatChoicesDisplayAs
      // is read back.
      return Independentsoft.Graph.Sites.ChoicesDisplayAs.CheckBoxes;
    }
  }

  /// <summary>
  /// The text for DropDownMenu is "dropdownMenu", the exact literal ParseChoicesDisplayAs expects,
  /// so the two methods stay in step despite the differing case in the member name.
  /// </summary>
  internal static string FormatChoicesDisplayAs(Independentsoft.Graph.Sites.ChoicesDisplayAs value)
  {
    switch (value)
    {
      case Independentsoft.Graph.Sites.ChoicesDisplayAs.RadioButtons:
        return ((Func<string>)(() =>
        {
          return "radioButtons";
        }))();
      case Independentsoft.Graph.Sites.ChoicesDisplayAs.DropDownMenu:
        return ((Func<string>)(() =>
        {
          return "dropdownMenu";
        }))();
      // Covers CheckBoxes and any undefined value, both written as "checkBoxes".
      default:
        return ((Func<string>)(() =>
        {
          return "checkBoxes";
        }))();
    }
  }

  /// <summary>
  /// Four output types are matched by exact literal; "text" and any other input, such as "Number"
  /// or null, give Text.
  /// </summary>
  internal static Independentsoft.Graph.Sites.CalculatedColumnOutputType ParseCalculatedColumnOutputType(string value)
  {
    if (value == ((Func<string>)(() =>
    {
      return "boolean";
    }))())
    {
      return Independentsoft.Graph.Sites.CalculatedColumnOutputType.Boolean;
    }
    else if (value == ((Func<string>)(() =>
    {
      return "currency";
    }))())
    {
      return Independentsoft.Graph.Sites.CalculatedColumnOutputType.Currency;
    }
    else if (value == ((Func<string>)(() =>
    {
      return "dateTime";
    }))())
    {
      return Independentsoft.Graph.Sites.CalculatedColumnOutputType.DateTime;
    }
    else if (value == ((Func<string>)(() =>
    {
      return "number";
    }))())
    {
      return Independentsoft.Graph.Sites.CalculatedColumnOutputType.Number;
    }
    else
    {
      // Text is the fallback, so "text" round-trips without its own test.
      return Independentsoft.Graph.Sites.CalculatedColumnOutputType.Text;
    }
  }

  /// <summary>
  /// Each case returns the same literal that ParseCalculatedColumnOutputType tests for the same
  /// member, e.g. DateTime gives "dateTime", which parses back to DateTime.
  /// </summary>
  internal static string FormatCalculatedColumnOutputType(Independentsoft.Graph.Sites.CalculatedColumnOutputType value)
  {
    switch (value)
    {
      case Independentsoft.Graph.Sites.CalculatedColumnOutputType.Boolean:
        return ((Func<string>)(() =>
        {
          return "boolean";
        }))();
      case Independentsoft.Graph.Sites.CalculatedColumnOutputType.Currency:
        return ((Func<string>)(() =>
        {
          return "currency";
        }))();
      case Independentsoft.Graph.Sites.CalculatedColumnOutputType.DateTime:
        return ((Func<string>)(() =>
        {
          return "dateTime";
        }))();
      case Independentsoft.Graph.Sites.CalculatedColumnOutputType.Number:
        return ((Func<string>)(() =>
        {
          return "number";
        }))();
      // Text and any undefined value are written as "text".
      default:
        return ((Func<string>)(() =>
        {
          return "text";
        }))();
    }
  }

  /// <summary>
  /// "dateTime" here is the same literal used by ParseCalculatedColumnOutputType, but the two
  /// methods are independent and each maps it to its own enum.
  /// </summary>
  internal static Independentsoft.Graph.Sites.DateTimeFormat ParseDateTimeFormat(string value)
  {
    if (value == ((Func<string>)(() =>
    {
      return "dateOnly";
    }))())
    {
      return Independentsoft.Graph.Sites.DateTimeFormat.DateOnly;
    }
    else if (value == ((Func<string>)(() =>
    {
      return "dateTime";
    }))())
    {
      return Independentsoft.Graph.Sites.DateTimeFormat.DateTime;
    }
    else
    {
      // None is the fallback, which also serves for the "none" written by FormatDateTimeFormat and
      // for null or unknown text.
      return Independentsoft.Graph.Sites.DateTimeFormat.None;
    }
  }

  /// <summary>
  /// DateOnly and DateTime get their own literals; anything else becomes "none", which
  /// ParseDateTimeFormat reads back as None.
  /// </summary>
  internal static string FormatDateTimeFormat(Independentsoft.Graph.Sites.DateTimeFormat value)
  {
    if (value == Independentsoft.Graph.Sites.DateTimeFormat.DateOnly)
    {
      return ((Func<string>)(() =>
      {
        return "dateOnly";
      }))();
    }
    else if (value == Independentsoft.Graph.Sites.DateTimeFormat.DateTime)
    {
      return ((Func<string>)(() =>
      {
        return "dateTime";
      }))();
    }
    else
    {
      return ((Func<string>)(() =>
      {
        return "none";
      }))();
    }
  }

  /// <summary>
  /// Maps a list template name to the enum using a switch whose arms each hold a guard; no Format
  /// counterpart appears alongside it.
  /// </summary>
  internal static Independentsoft.Graph.Sites.ListTemplateType ParseListTemplateType(string value)
  {
    // The arms are tried from top to bottom and the first guard that holds wins; since all
    // literals differ, at most one arm can match.
    switch (value)
    {
      // The var pattern matches any string, null included, and binds it to @case; the when clause
      // then does an ordinal, case-sensitive comparison with the literal the lambda returns.
      case var @case when @case == ((Func<string>)(() =>
      {
        return "accessRequest";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.AccessRequest;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "adminTasks";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.AdminTasks;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "agenda";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Agenda;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "announcements";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Announcements;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "appDataCatalog";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.AppDataCatalog;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "callTrack";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.CallTrack;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "categories";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Categories;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "circulation";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Circulation;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "comments";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Comments;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "contacts";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Contacts;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "customGrid";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.CustomGrid;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "dataConnectionLibrary";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.DataConnectionLibrary;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "dataSources";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.DataSources;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "decision";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Decision;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "designCatalog";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.DesignCatalog;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "developerSiteDraftApps";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.DeveloperSiteDraftApps;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "discussionBoard";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.DiscussionBoard;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "documentLibrary";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.DocumentLibrary;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "events";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Events;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "externalList";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.ExternalList;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "facility";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Facility;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "ganttTasks";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.GanttTasks;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "genericList";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.GenericList;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "healthReports";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.HealthReports;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "healthRules";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.HealthRules;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "helpLibrary";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.HelpLibrary;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "holidays";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Holidays;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "homePageLibrary";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.HomePageLibrary;
      // Matched exactly as written, like every other arm, so only the literal "imedic" selects
      // Imedic.
      case var @case when @case == ((Func<string>)(() =>
      {
        return "imedic";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Imedic;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "issueTracking";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.IssueTracking;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "links";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Links;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "listTemplateCatalog";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.ListTemplateCatalog;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "maintenanceLogs";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.MaintenanceLogs;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "masterPageCatalog";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.MasterPageCatalog;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "meetingObjective";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.MeetingObjective;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "meetings";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Meetings;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "meetingUser";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.MeetingUser;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "mySiteDocumentLibrary";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.MySiteDocumentLibrary;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "noCodePublic";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.NoCodePublic;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "noCodeWorkflows";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.NoCodeWorkflows;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "noListTemplate";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.NoListTemplate;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "pictureLibrary";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.PictureLibrary;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "posts";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Posts;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "solutionCatalog";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.SolutionCatalog;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "survey";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Survey;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "tasks";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Tasks;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "tasksWithTimelineAndHierarchy";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.TasksWithTimelineAndHierarchy;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "textBox";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.TextBox;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "themeCatalog";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.ThemeCatalog;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "thingsToBring";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.ThingsToBring;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "timecard";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Timecard;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "userInformation";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.UserInformation;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "webPageLibrary";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.WebPageLibrary;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "webPartCatalog";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.WebPartCatalog;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "webTemplateCatalog";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.WebTemplateCatalog;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "whereabouts";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.Whereabouts;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "workflowHistory";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.WorkflowHistory;
      case var @case when @case == ((Func<string>)(() =>
      {
        return "workflowProcess";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.WorkflowProcess;
      // Last recognised name; input failing this guard leaves the switch without returning.
      case var @case when @case == ((Func<string>)(() =>
      {
        return "xmlForm";
      }))():
        return Independentsoft.Graph.Sites.ListTemplateType.XmlForm;
    }
    // Reached for any text no arm accepted, including null, empty or differently cased names such
    // as "Tasks", so callers get InvalidType rather than an exception.
    return Independentsoft.Graph.Sites.ListTemplateType.InvalidType;
  }
}
