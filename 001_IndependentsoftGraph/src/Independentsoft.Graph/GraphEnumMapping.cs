/*
 * Converts between the text names of calendar, group and user property values and their enum
 * members, with one parsing method and one ToString overload for each enum. Each parser switches
 * on the exact string, so matching is ordinal and case-sensitive, and anything unlisted, including
 * null, falls to a fallback member instead of throwing. Each ToString overload reverses the listed
 * cases and sends any other value to a fallback string. No state is kept and no call order is
 * needed, so any reading or writing code in the assembly can call either direction at any time.
 */
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    internal partial class GraphEnumMapping
    {
        /// <summary>
        /// Only the nine exact camelCase names are recognised; "ConferenceRoom", "conferenceroom"
        /// or null all reach the default branch and come back as Default rather than raising an
        /// error.
        /// </summary>
        internal static LocationType ToLocationType(string value)
        {
            switch (value)
            {
                case "conferenceRoom":
                    return LocationType.ConferenceRoom;
                case "homeAddress":
                    return LocationType.HomeAddress;
                case "businessAddress":
                    return LocationType.BusinessAddress;
                case "geoCoordinates":
                    return LocationType.GeoCoordinates;
                case "streetAddress":
                    return LocationType.StreetAddress;
                case "hotel":
                    return LocationType.Hotel;
                case "restaurant":
                    return LocationType.Restaurant;
                case "localBusiness":
                    return LocationType.LocalBusiness;
                case "postalAddress":
                    return LocationType.PostalAddress;
                default:
                    return LocationType.Default;
            }
        }

        /// <summary>
        /// Reverses ToLocationType for the nine listed members, so
        /// ToLocationType(ToString(LocationType.Hotel)) goes "hotel" then back to Hotel.
        /// </summary>
        internal static string ToString(LocationType value)
        {
            switch (value)
            {
                case LocationType.ConferenceRoom:
                    return "conferenceRoom";
                case LocationType.HomeAddress:
                    return "homeAddress";
                case LocationType.BusinessAddress:
                    return "businessAddress";
                case LocationType.GeoCoordinates:
                    return "geoCoordinates";
                case LocationType.StreetAddress:
                    return "streetAddress";
                case LocationType.Hotel:
                    return "hotel";
                case LocationType.Restaurant:
                    return "restaurant";
                case LocationType.LocalBusiness:
                    return "localBusiness";
                case LocationType.PostalAddress:
                    return "postalAddress";
                // Default and any unlisted value give an empty string here, not the "none" that
                // most other overloads in this class return.
                default:
                    return "";
            }
        }

        /// <summary>
        /// "relativeYearly" has no case of its own: it and every unrecognised string, for example
        /// "Daily" with a capital D, reach the default branch and become RelativeYearly.
        /// </summary>
        internal static RecurrencePatternType ToRecurrencePatternType(string value)
        {
            switch (value)
            {
                case "daily":
                    return RecurrencePatternType.Daily;
                case "weekly":
                    return RecurrencePatternType.Weekly;
                case "absoluteMonthly":
                    return RecurrencePatternType.AbsoluteMonthly;
                case "relativeMonthly":
                    return RecurrencePatternType.RelativeMonthly;
                case "absoluteYearly":
                    return RecurrencePatternType.AbsoluteYearly;
                default:
                    return RecurrencePatternType.RelativeYearly;
            }
        }

        /// <summary>
        /// RelativeYearly is produced by the default branch, so it and any unlisted value write
        /// "relativeYearly", which ToRecurrencePatternType then reads back through its own default.
        /// </summary>
        internal static string ToString(RecurrencePatternType value)
        {
            switch (value)
            {
                case RecurrencePatternType.Daily:
                    return "daily";
                case RecurrencePatternType.Weekly:
                    return "weekly";
                case RecurrencePatternType.AbsoluteMonthly:
                    return "absoluteMonthly";
                case RecurrencePatternType.RelativeMonthly:
                    return "relativeMonthly";
                case RecurrencePatternType.AbsoluteYearly:
                    return "absoluteYearly";
                default:
                    return "relativeYearly";
            }
        }

        /// <summary>
        /// "none" is not a case here; it and any other unlisted string reach the default branch and
        /// give None, which keeps the round trip with ToString(PhysicalAddressType) closed.
        /// </summary>
        internal static PhysicalAddressType ToPhysicalAddressType(string value)
        {
            switch (value)
            {
                case "home":
                    return PhysicalAddressType.Home;
                case "business":
                    return PhysicalAddressType.Business;
                case "other":
                    return PhysicalAddressType.Other;
                default:
                    return PhysicalAddressType.None;
            }
        }

        /// <summary>
        /// Tracing None: it hits default and writes "none", and ToPhysicalAddressType("none") also
        /// hits default and returns None.
        /// </summary>
        internal static string ToString(PhysicalAddressType value)
        {
            switch (value)
            {
                case PhysicalAddressType.Home:
                    return "home";
                case PhysicalAddressType.Business:
                    return "business";
                case PhysicalAddressType.Other:
                    return "other";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// Only the exact string "Text" selects Text; "text", "HTML", "html", null and anything
        /// else all become Html.
        /// </summary>
        internal static ContentType ToContentType(string value)
        {
            switch (value)
            {
                case "Text":
                    return ContentType.Text;
                default:
                    return ContentType.Html;
            }
        }

        /// <summary>
        /// Html is written as upper-case "HTML", which is not a case in ToContentType but still
        /// parses back to Html through its default branch.
        /// </summary>
        internal static string ToString(ContentType value)
        {
            switch (value)
            {
                case ContentType.Text:
                    return "Text";
                default:
                    return "HTML";
            }
        }

        /// <summary>
        /// Any string other than "required" or "optional", including "resource" and null, becomes
        /// Resource.
        /// </summary>
        internal static AttendeeType ToAttendeeType(string value)
        {
            switch (value)
            {
                case "required":
                    return AttendeeType.Required;
                case "optional":
                    return AttendeeType.Optional;
                default:
                    return AttendeeType.Resource;
            }
        }

        /// <summary>
        /// Resource and any unlisted value fall to default and write "resource", matching the
        /// parser's fallback.
        /// </summary>
        internal static string ToString(AttendeeType value)
        {
            switch (value)
            {
                case AttendeeType.Required:
                    return "required";
                case AttendeeType.Optional:
                    return "optional";
                default:
                    return "resource";
            }
        }

        /// <summary>
        /// Matching is exact, so "Accepted" or "NotResponded" with capital first letters are not
        /// recognised and come back as None.
        /// </summary>
        internal static ResponseType ToResponseType(string value)
        {
            switch (value)
            {
                case "organizer":
                    return ResponseType.Organizer;
                case "tentativelyAccepted":
                    return ResponseType.TentativelyAccepted;
                case "accepted":
                    return ResponseType.Accepted;
                case "declined":
                    return ResponseType.Declined;
                case "notResponded":
                    return ResponseType.NotResponded;
                default:
                    return ResponseType.None;
            }
        }

        /// <summary>
        /// None and any unlisted value write "none", which ToResponseType reads back as None
        /// through its default branch.
        /// </summary>
        internal static string ToString(ResponseType value)
        {
            switch (value)
            {
                case ResponseType.Organizer:
                    return "organizer";
                case ResponseType.TentativelyAccepted:
                    return "tentativelyAccepted";
                case ResponseType.Accepted:
                    return "accepted";
                case ResponseType.Declined:
                    return "declined";
                case ResponseType.NotResponded:
                    return "notResponded";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// These names are PascalCase, unlike the calendar values above, so "private" or "public"
        /// in lower case parse to None.
        /// </summary>
        internal static GroupVisibility ToGroupVisibility(string value)
        {
            switch (value)
            {
                case "Private":
                    return GroupVisibility.Private;
                case "Public":
                    return GroupVisibility.Public;
                case "HiddenMembership":
                    return GroupVisibility.HiddenMembership;
                default:
                    return GroupVisibility.None;
            }
        }

        /// <summary>
        /// The fallback "none" is lower-case even though the listed names are PascalCase; it still
        /// round-trips because ToGroupVisibility returns None for any unlisted string.
        /// </summary>
        internal static string ToString(GroupVisibility value)
        {
            switch (value)
            {
                case GroupVisibility.Private:
                    return "Private";
                case GroupVisibility.Public:
                    return "Public";
                case GroupVisibility.HiddenMembership:
                    return "HiddenMembership";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// Colour names must match in PascalCase; "teal" or "TEAL" parse to None.
        /// </summary>
        internal static GroupColorTheme ToGroupColorTheme(string value)
        {
            switch (value)
            {
                case "Teal":
                    return GroupColorTheme.Teal;
                case "Purple":
                    return GroupColorTheme.Purple;
                case "Green":
                    return GroupColorTheme.Green;
                case "Blue":
                    return GroupColorTheme.Blue;
                case "Pink":
                    return GroupColorTheme.Pink;
                case "Orange":
                    return GroupColorTheme.Orange;
                case "Red":
                    return GroupColorTheme.Red;
                default:
                    return GroupColorTheme.None;
            }
        }

        /// <summary>
        /// None and any unlisted value write "none", which ToGroupColorTheme maps back to None.
        /// </summary>
        internal static string ToString(GroupColorTheme value)
        {
            switch (value)
            {
                case GroupColorTheme.Teal:
                    return "Teal";
                case GroupColorTheme.Purple:
                    return "Purple";
                case GroupColorTheme.Green:
                    return "Green";
                case GroupColorTheme.Blue:
                    return "Blue";
                case GroupColorTheme.Pink:
                    return "Pink";
                case GroupColorTheme.Orange:
                    return "Orange";
                case GroupColorTheme.Red:
                    return "Red";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// Only "On" and "Paused" in exactly that casing are recognised; any other string gives
        /// None.
        /// </summary>
        internal static MembershipRuleProcessingState ToMembershipRuleProcessingState(string value)
        {
            switch (value)
            {
                case "On":
                    return MembershipRuleProcessingState.On;
                case "Paused":
                    return MembershipRuleProcessingState.Paused;
                default:
                    return MembershipRuleProcessingState.None;
            }
        }

        /// <summary>
        /// None and any unlisted value write lower-case "none", read back by the parser's default
        /// branch.
        /// </summary>
        internal static string ToString(MembershipRuleProcessingState value)
        {
            switch (value)
            {
                case MembershipRuleProcessingState.On:
                    return "On";
                case MembershipRuleProcessingState.Paused:
                    return "Paused";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// The three PascalCase state names must match exactly; anything else, including null,
        /// becomes None.
        /// </summary>
        internal static LicenseProcessingState ToLicenseProcessingState(string value)
        {
            switch (value)
            {
                case "QueuedForProcessing":
                    return LicenseProcessingState.QueuedForProcessing;
                case "ProcessingInProgress":
                    return LicenseProcessingState.ProcessingInProgress;
                case "ProcessingComplete":
                    return LicenseProcessingState.ProcessingComplete;
                default:
                    return LicenseProcessingState.None;
            }
        }

        /// <summary>
        /// None and any unlisted value write "none", which ToLicenseProcessingState returns as
        /// None.
        /// </summary>
        internal static string ToString(LicenseProcessingState value)
        {
            switch (value)
            {
                case LicenseProcessingState.QueuedForProcessing:
                    return "QueuedForProcessing";
                case LicenseProcessingState.ProcessingInProgress:
                    return "ProcessingInProgress";
                case LicenseProcessingState.ProcessingComplete:
                    return "ProcessingComplete";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// "Unified" is the only recognised string; "DynamicMembership" and any other string or
        /// null fall to the default and become DynamicMembership.
        /// </summary>
        internal static GroupType ToGroupType(string value)
        {
            switch (value)
            {
                case "Unified":
                    return GroupType.Unified;
                default:
                    return GroupType.DynamicMembership;
            }
        }

        /// <summary>
        /// DynamicMembership comes from the default branch, so it and any value other than Unified
        /// write "DynamicMembership", which parses back the same way.
        /// </summary>
        internal static string ToString(GroupType value)
        {
            switch (value)
            {
                case GroupType.Unified:
                    return "Unified";
                default:
                    return "DynamicMembership";
            }
        }


        /// <summary>
        /// "minorWithOutParentalConsent" keeps a capital O in "WithOut", so
        /// "minorWithoutParentalConsent" does not match and gives None.
        /// </summary>
        internal static LegalAgeGroupClassification ToLegalAgeGroupClassification(string value)
        {
            switch (value)
            {
                case "minorWithOutParentalConsent":
                    return LegalAgeGroupClassification.MinorWithOutParentalConsent;
                case "minorWithParentalConsent":
                    return LegalAgeGroupClassification.MinorWithParentalConsent;
                case "minorNoParentalConsentRequired":
                    return LegalAgeGroupClassification.MinorNoParentalConsentRequired;
                case "notAdult":
                    return LegalAgeGroupClassification.NotAdult;
                case "adult":
                    return LegalAgeGroupClassification.Adult;
                default:
                    return LegalAgeGroupClassification.None;
            }
        }

        /// <summary>
        /// Writes the same camelCase names the parser accepts; None and unlisted values write
        /// "none", which parses back to None.
        /// </summary>
        internal static string ToString(LegalAgeGroupClassification value)
        {
            switch (value)
            {
                case LegalAgeGroupClassification.MinorWithOutParentalConsent:
                    return "minorWithOutParentalConsent";
                case LegalAgeGroupClassification.MinorWithParentalConsent:
                    return "minorWithParentalConsent";
                case LegalAgeGroupClassification.MinorNoParentalConsentRequired:
                    return "minorNoParentalConsentRequired";
                case LegalAgeGroupClassification.NotAdult:
                    return "notAdult";
                case LegalAgeGroupClassification.Adult:
                    return "adult";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// Casing differs inside this one enum: "PendingAcceptance" is PascalCase while "accepted"
        /// is camelCase, so "Accepted" or "pendingAcceptance" parse to None.
        /// </summary>
        internal static ExternalUserState ToExternalUserState(string value)
        {
            switch (value)
            {
                case "PendingAcceptance":
                    return ExternalUserState.PendingAcceptance;
                case "accepted":
                    return ExternalUserState.Accepted;
                default:
                    return ExternalUserState.None;
            }
        }

        /// <summary>
        /// Writes the same mixed-case strings the parser expects, so PendingAcceptance and Accepted
        /// both survive a round trip; None writes "none".
        /// </summary>
        internal static string ToString(ExternalUserState value)
        {
            switch (value)
            {
                case ExternalUserState.PendingAcceptance:
                    return "PendingAcceptance";
                case ExternalUserState.Accepted:
                    return "accepted";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// "Granted", "Denied" and "NotRequired" must match in PascalCase; lower-case forms or null
        /// give None.
        /// </summary>
        internal static ConsentProvidedForMinor ToConsentProvidedForMinor(string value)
        {
            switch (value)
            {
                case "Granted":
                    return ConsentProvidedForMinor.Granted;
                case "Denied":
                    return ConsentProvidedForMinor.Denied;
                case "NotRequired":
                    return ConsentProvidedForMinor.NotRequired;
                default:
                    return ConsentProvidedForMinor.None;
            }
        }

        /// <summary>
        /// None and unlisted values write "none", which ToConsentProvidedForMinor maps back to
        /// None.
        /// </summary>
        internal static string ToString(ConsentProvidedForMinor value)
        {
            switch (value)
            {
                case ConsentProvidedForMinor.Granted:
                    return "Granted";
                case ConsentProvidedForMinor.Denied:
                    return "Denied";
                case ConsentProvidedForMinor.NotRequired:
                    return "NotRequired";
                default:
                    return "none";
            }
        }


        /// <summary>
        /// "Minor" is PascalCase while "notAdult" and "adult" are camelCase, so "minor" parses to
        /// None; "notAdult" and "adult" also appear in ToLegalAgeGroupClassification, but these
        /// return AgeGroup members.
        /// </summary>
        internal static AgeGroup ToAgeGroup(string value)
        {
            switch (value)
            {
                case "Minor":
                    return AgeGroup.Minor;
                case "notAdult":
                    return AgeGroup.NotAdult;
                case "adult":
                    return AgeGroup.Adult;
                default:
                    return AgeGroup.None;
            }
        }

        /// <summary>
        /// Writes the same mixed casing the parser expects; None and unlisted values write "none",
        /// which parses back to None.
        /// </summary>
        internal static string ToString(AgeGroup value)
        {
            switch (value)
            {
                case AgeGroup.Minor:
                    return "Minor";
                case AgeGroup.NotAdult:
                    return "notAdult";
                case AgeGroup.Adult:
                    return "adult";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// Only "Active", "ActiveWithError" and "Error" have cases; "Disabled", null and any
        /// unknown or differently cased string become Disabled.
        /// </summary>
        internal static AssignmentState ToAssignmentState(string value)
        {
            switch (value)
            {
                case "Active":
                    return AssignmentState.Active;
                case "ActiveWithError":
                    return AssignmentState.ActiveWithError;
                case "Error":
                    return AssignmentState.Error;
                default:
                    return AssignmentState.Disabled;
            }
        }

        /// <summary>
        /// Disabled is written by the default branch, so it and any unlisted value give "Disabled",
        /// which ToAssignmentState reads back as Disabled through its own default.
        /// </summary>
        internal static string ToString(AssignmentState value)
        {
            switch (value)
            {
                case AssignmentState.Active:
                    return "Active";
                case AssignmentState.ActiveWithError:
                    return "ActiveWithError";
                case AssignmentState.Error:
                    return "Error";
                default:
                    return "Disabled";
            }
        }
    }
}
