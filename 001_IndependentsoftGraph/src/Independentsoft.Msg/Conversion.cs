/*
 * Converts between raw integer codes in message property values and the library's enumerations, in
 * both directions, using static methods that share no state. Most pairs are switch tables. Any
 * code not listed decodes to a fallback member, usually None, and any member not listed usually
 * encodes as 0, so unknown input returns a value instead of throwing. Two pairs expand a 32-bit
 * bit field into a list of flag members and fold such a list back into a number. ToPropertyType
 * splits a property tag into a base type and a single- or multi-valued marker before choosing the
 * member.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Msg
{
    /// <summary>
    /// Holds only static conversion methods and stores nothing, so calls may come in any order.
    /// </summary>
    class Conversion
    {
        /// <summary>
        /// Decodes a 16-bit gender code. 1 is Female and 2 is Male. 0 and any other value, such as
        /// -1 or 3, give None.
        /// </summary>
        internal static Gender ToGender(short x)
        {
            switch (x)
            {
                case 0:
                    return Gender.None;

                case 1:
                    return Gender.Female;

                case 2:
                    return Gender.Male;

                default:
                    return Gender.None;
            }
        }

        /// <summary>
        /// Inverse of ToGender. None and any unlisted member encode as 0, so ToGender(ToInt16(g))
        /// returns g for each of the three members handled here.
        /// </summary>
        internal static short ToInt16(Gender x)
        {
            switch (x)
            {
                case Gender.None:
                    return 0;

                case Gender.Female:
                    return 1;

                case Gender.Male:
                    return 2;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// The codes start at 102, not 0. 102, 103 and 104 map to the three verbs, and every other
        /// value, including 0, 101 and 105, gives None.
        /// </summary>
        internal static LastVerbExecuted ToLastVerbExecuted(uint x)
        {
            switch (x)
            {
                case 102:
                    return LastVerbExecuted.ReplyToSender;

                case 103:
                    return LastVerbExecuted.ReplyToAll;

                case 104:
                    return LastVerbExecuted.Forward;

                default:
                    return LastVerbExecuted.None;
            }
        }

        /// <summary>
        /// None and unlisted members encode as 0, which ToLastVerbExecuted turns back into None, so
        /// the round trip holds for all four members.
        /// </summary>
        internal static uint ToUInt32(LastVerbExecuted x)
        {
            switch (x)
            {
                case LastVerbExecuted.ReplyToSender:
                    return 102;

                case LastVerbExecuted.ReplyToAll:
                    return 103;

                case LastVerbExecuted.Forward:
                    return 104;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Codes 1 through 12 map one-to-one onto object kinds. 0 and anything above 12 give None.
        /// </summary>
        internal static ObjectType ToObjectType(uint x)
        {
            switch (x)
            {
                case 1:
                    return ObjectType.MessageStore;

                case 2:
                    return ObjectType.AddressBook;

                case 3:
                    return ObjectType.Folder;

                case 4:
                    return ObjectType.AddressBookContainer;

                case 5:
                    return ObjectType.Message;

                case 6:
                    return ObjectType.MailUser;

                case 7:
                    return ObjectType.Attachment;

                case 8:
                    return ObjectType.DistributionList;

                case 9:
                    return ObjectType.ProfileSelection;

                case 10:
                    return ObjectType.Status;

                case 11:
                    return ObjectType.Session;

                case 12:
                    return ObjectType.Form;

                default:
                    return ObjectType.None;
            }
        }

        /// <summary>
        /// Mirror of ToObjectType. Each listed member returns the same code that decodes to it, and
        /// None falls to the default 0, which decodes back to None.
        /// </summary>
        internal static uint ToUInt32(ObjectType x)
        {
            switch (x)
            {
                case ObjectType.MessageStore:
                    return 1;

                case ObjectType.AddressBook:
                    return 2;

                case ObjectType.Folder:
                    return 3;

                case ObjectType.AddressBookContainer:
                    return 4;

                case ObjectType.Message:
                    return 5;

                case ObjectType.MailUser:
                    return 6;

                case ObjectType.Attachment:
                    return 7;

                case ObjectType.DistributionList:
                    return 8;

                case ObjectType.ProfileSelection:
                    return 9;

                case ObjectType.Status:
                    return 10;

                case ObjectType.Session:
                    return 11;

                case ObjectType.Form:
                    return 12;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Splits a bit field into a list. Each tested constant is a single bit between 2 and
        /// 8388608, and each set bit appends its member. Members are appended in the order of these
        /// tests, not in bit order. Bits with no test, such as 1, 1048576, 4194304 or anything at
        /// or above 16777216, are dropped. Example: x = 34 is 32 + 2, so the result is
        /// [Attachments, ReadOnly]. An input of 0 gives an empty list, never null.
        /// </summary>
        internal static IList<StoreSupportMask> ToStoreSupportMasks(uint x)
        {
            // A new list is built on every call, so the caller owns the result.
            IList<StoreSupportMask> masks = new List<StoreSupportMask>();

            // Each test masks one bit and compares the result with the same constant. For a
            // single-bit constant, this is the same as checking that the AND is nonzero.
            if ((x & 131072) == 131072)
            {
                masks.Add(StoreSupportMask.Ansi);
            }

            if ((x & 32) == 32)
            {
                masks.Add(StoreSupportMask.Attachments);
            }

            if ((x & 1024) == 1024)
            {
                masks.Add(StoreSupportMask.Categorize);
            }

            if ((x & 16) == 16)
            {
                masks.Add(StoreSupportMask.Create);
            }

            if ((x & 65536) == 65536)
            {
                masks.Add(StoreSupportMask.Html);
            }

            if ((x & 2097152) == 2097152)
            {
                masks.Add(StoreSupportMask.ItemProc);
            }

            if ((x & 524288) == 524288)
            {
                masks.Add(StoreSupportMask.LocalStore);
            }

            if ((x & 8) == 8)
            {
                masks.Add(StoreSupportMask.Modify);
            }

            if ((x & 512) == 512)
            {
                masks.Add(StoreSupportMask.MultiValueProperties);
            }

            if ((x & 256) == 256)
            {
                masks.Add(StoreSupportMask.Notify);
            }

            if ((x & 64) == 64)
            {
                masks.Add(StoreSupportMask.Ole);
            }

            if ((x & 16384) == 16384)
            {
                masks.Add(StoreSupportMask.PublicFolders);
            }

            if ((x & 8388608) == 8388608)
            {
                masks.Add(StoreSupportMask.Pusher);
            }

            if ((x & 2) == 2)
            {
                masks.Add(StoreSupportMask.ReadOnly);
            }

            if ((x & 4096) == 4096)
            {
                masks.Add(StoreSupportMask.Restrictions);
            }

            if ((x & 2048) == 2048)
            {
                masks.Add(StoreSupportMask.Rtf);
            }

            if ((x & 4) == 4)
            {
                masks.Add(StoreSupportMask.Search);
            }

            if ((x & 8192) == 8192)
            {
                masks.Add(StoreSupportMask.Sort);
            }

            if ((x & 128) == 128)
            {
                masks.Add(StoreSupportMask.Submit);
            }

            if ((x & 32768) == 32768)
            {
                masks.Add(StoreSupportMask.UncompressedRtf);
            }

            if ((x & 262144) == 262144)
            {
                masks.Add(StoreSupportMask.Unicode);
            }

            return masks;
        }

        /// <summary>
        /// Folds a list back into a bit field by adding each member's bit. [Attachments, ReadOnly]
        /// sums to 32 + 2 = 34, which ToStoreSupportMasks turns back into the same members. Because
        /// bits are added rather than OR-ed, each member must appear at most once: a repeated Sort
        /// (8192) adds up to 16384, which decodes as PublicFolders instead. An empty list gives 0,
        /// and a null list throws a NullReferenceException at list.Count.
        /// </summary>
        internal static uint ToUInt32(IList<StoreSupportMask> list)
        {
            uint x = 0;

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == StoreSupportMask.Ansi)
                {
                    x += 131072;
                    // Once a member matches, continue skips the remaining comparisons for that
                    // entry, since each member equals only one branch.
                    continue;
                }

                if (list[i] == StoreSupportMask.Attachments)
                {
                    x += 32;
                    continue;
                }

                if (list[i] == StoreSupportMask.Categorize)
                {
                    x += 1024;
                    continue;
                }

                if (list[i] == StoreSupportMask.Create)
                {
                    x += 16;
                    continue;
                }

                if (list[i] == StoreSupportMask.Html)
                {
                    x += 65536;
                    continue;
                }

                if (list[i] == StoreSupportMask.ItemProc)
                {
                    x += 2097152;
                    continue;
                }

                if (list[i] == StoreSupportMask.LocalStore)
                {
                    x += 524288;
                    continue;
                }

                if (list[i] == StoreSupportMask.Modify)
                {
                    x += 8;
                    continue;
                }

                if (list[i] == StoreSupportMask.MultiValueProperties)
                {
                    x += 512;
                    continue;
                }

                if (list[i] == StoreSupportMask.Notify)
                {
                    x += 256;
                    continue;
                }

                if (list[i] == StoreSupportMask.Ole)
                {
                    x += 64;
                    continue;
                }

                if (list[i] == StoreSupportMask.PublicFolders)
                {
                    x += 16384;
                    continue;
                }

                if (list[i] == StoreSupportMask.Pusher)
                {
                    x += 8388608;
                    continue;
                }

                if (list[i] == StoreSupportMask.ReadOnly)
                {
                    x += 2;
                    continue;
                }

                if (list[i] == StoreSupportMask.Restrictions)
                {
                    x += 4096;
                    continue;
                }

                if (list[i] == StoreSupportMask.Rtf)
                {
                    x += 2048;
                    continue;
                }

                if (list[i] == StoreSupportMask.Search)
                {
                    x += 4;
                    continue;
                }

                if (list[i] == StoreSupportMask.Sort)
                {
                    x += 8192;
                    continue;
                }

                if (list[i] == StoreSupportMask.Submit)
                {
                    x += 128;
                    continue;
                }

                if (list[i] == StoreSupportMask.UncompressedRtf)
                {
                    x += 32768;
                    continue;
                }

                if (list[i] == StoreSupportMask.Unicode)
                {
                    x += 262144;
                    continue;
                }
            }

            return x;
        }

        /// <summary>
        /// Uses the same scheme as ToStoreSupportMasks, for message flags whose single bits run
        /// from 1 up to 32768. The list follows the order of these tests. Example: x = 17 is 16 +
        /// 1, giving [HasAttachment, Read]. 0 gives an empty list. Bits with no test, such as 1024,
        /// 2048 or 16384, are dropped, so they are lost on a decode-then-encode round trip.
        /// </summary>
        internal static IList<MessageFlag> ToMessageFlagMasks(uint x)
        {
            IList<MessageFlag> masks = new List<MessageFlag>();

            if ((x & 64) == 64)
            {
                masks.Add(MessageFlag.Associated);
            }

            if ((x & 32) == 32)
            {
                masks.Add(MessageFlag.FromMe);
            }

            if ((x & 16) == 16)
            {
                masks.Add(MessageFlag.HasAttachment);
            }

            if ((x & 512) == 512)
            {
                masks.Add(MessageFlag.NonReadReportPending);
            }

            if ((x & 8192) == 8192)
            {
                masks.Add(MessageFlag.OriginInternet);
            }

            if ((x & 32768) == 32768)
            {
                masks.Add(MessageFlag.OriginMiscExternal);
            }

            if ((x & 4096) == 4096)
            {
                masks.Add(MessageFlag.OriginX400);
            }

            if ((x & 1) == 1)
            {
                masks.Add(MessageFlag.Read);
            }

            if ((x & 128) == 128)
            {
                masks.Add(MessageFlag.Resend);
            }

            if ((x & 256) == 256)
            {
                masks.Add(MessageFlag.ReadReportPending);
            }

            if ((x & 4) == 4)
            {
                masks.Add(MessageFlag.Submit);
            }

            if ((x & 2) == 2)
            {
                masks.Add(MessageFlag.Unmodified);
            }

            if ((x & 8) == 8)
            {
                masks.Add(MessageFlag.Unsent);
            }

            return masks;
        }

        /// <summary>
        /// Inverse of ToMessageFlagMasks by summing bits, so [HasAttachment, Read] yields 17. The
        /// sum matches a bitwise OR only when no member repeats: two Read entries give 2, which
        /// decodes as Unmodified. An empty list gives 0.
        /// </summary>
        internal static uint ToUInt32(IList<MessageFlag> list)
        {
            uint x = 0;

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == MessageFlag.Associated)
                {
                    x += 64;
                    continue;
                }

                if (list[i] == MessageFlag.FromMe)
                {
                    x += 32;
                    continue;
                }

                if (list[i] == MessageFlag.HasAttachment)
                {
                    x += 16;
                    continue;
                }

                if (list[i] == MessageFlag.NonReadReportPending)
                {
                    x += 512;
                    continue;
                }

                if (list[i] == MessageFlag.OriginInternet)
                {
                    x += 8192;
                    continue;
                }

                if (list[i] == MessageFlag.OriginMiscExternal)
                {
                    x += 32768;
                    continue;
                }

                if (list[i] == MessageFlag.OriginX400)
                {
                    x += 4096;
                    continue;
                }

                if (list[i] == MessageFlag.Read)
                {
                    x += 1;
                    continue;
                }

                if (list[i] == MessageFlag.Resend)
                {
                    x += 128;
                    continue;
                }

                if (list[i] == MessageFlag.ReadReportPending)
                {
                    x += 256;
                    continue;
                }

                if (list[i] == MessageFlag.Submit)
                {
                    x += 4;
                    continue;
                }

                if (list[i] == MessageFlag.Unmodified)
                {
                    x += 2;
                    continue;
                }

                if (list[i] == MessageFlag.Unsent)
                {
                    x += 8;
                    continue;
                }
            }

            return x;
        }

        /// <summary>
        /// Codes 8202, 8203 and 8204 pick Daily, Weekly and Monthly. Every other value, including 0
        /// or an unrecognised code, falls through to Yearly, so this method has no empty or None
        /// result.
        /// </summary>
        internal static RecurrencePatternFrequency ToRecurrencePatternFrequency(short x)
        {
            switch (x)
            {
                case 8202:
                    return RecurrencePatternFrequency.Daily;

                case 8203:
                    return RecurrencePatternFrequency.Weekly;

                case 8204:
                    return RecurrencePatternFrequency.Monthly;

                default:
                    return RecurrencePatternFrequency.Yearly;
            }
        }

        /// <summary>
        /// Maps 0 to Sunday through 5 to Friday, following the numbering of System.DayOfWeek. The
        /// default returns Saturday for 6 and also for any out-of-range input such as -1 or 7.
        /// </summary>
        internal static DayOfWeek ToDayOfWeek(int x)
        {
            switch (x)
            {
                case 0:
                    return DayOfWeek.Sunday;

                case 1:
                    return DayOfWeek.Monday;

                case 2:
                    return DayOfWeek.Tuesday;

                case 3:
                    return DayOfWeek.Wednesday;

                case 4:
                    return DayOfWeek.Thursday;

                case 5:
                    return DayOfWeek.Friday;

                default:
                    return DayOfWeek.Saturday;
            }
        }

        /// <summary>
        /// Values 1 to 4 give First through Fourth. Any other value gives Last, including 5, 0 and
        /// negatives.
        /// </summary>
        internal static DayOfWeekIndex ToDayOfWeekIndex(int x)
        {
            switch (x)
            {
                case 1:
                    return DayOfWeekIndex.First;

                case 2:
                    return DayOfWeekIndex.Second;

                case 3:
                    return DayOfWeekIndex.Third;

                case 4:
                    return DayOfWeekIndex.Fourth;

                default:
                    return DayOfWeekIndex.Last;
            }
        }

        /// <summary>
        /// Only 8225 and 8226 are recognised. Any other code, 0 included, means the recurrence
        /// never ends.
        /// </summary>
        internal static RecurrenceEndType ToRecurrenceEndType(int x)
        {
            switch (x)
            {
                case 8225:
                    return RecurrenceEndType.EndAfterDate;

                case 8226:
                    return RecurrenceEndType.EndAfterNOccurrences;

                default:
                    return RecurrenceEndType.NeverEnd;
            }
        }

        /// <summary>
        /// Codes 0 to 4, 10 and 12 are named. Any other code falls to HijriMonthNth, including 11
        /// and values such as 5 or 13.
        /// </summary>
        internal static RecurrencePatternType ToRecurrencePatternType(short x)
        {
            switch (x)
            {
                case 0:
                    return RecurrencePatternType.Day;

                case 1:
                    return RecurrencePatternType.Week;

                case 2:
                    return RecurrencePatternType.Month;

                case 3:
                    return RecurrencePatternType.MonthEnd;

                case 4:
                    return RecurrencePatternType.MonthNth;

                case 10:
                    return RecurrencePatternType.HijriMonth;

                case 12:
                    return RecurrencePatternType.HijriMonthEnd;

                default:
                    return RecurrencePatternType.HijriMonthNth;
            }
        }

        /// <summary>
        /// Codes run from 1 to 23 with gaps at 13, 21 and 22. Those gaps, 0, negatives and anything
        /// above 23 give None.
        /// </summary>
        internal static CalendarType ToCalendarType(short x)
        {
            switch (x)
            {
                case 1:
                    return CalendarType.Gregorian;

                case 2:
                    return CalendarType.GregorianUS;

                case 3:
                    return CalendarType.JapaneseEmperorEra;

                case 4:
                    return CalendarType.Taiwan;

                case 5:
                    return CalendarType.KoreanTangunEra;

                case 6:
                    return CalendarType.Hijri;

                case 7:
                    return CalendarType.Thai;

                case 8:
                    return CalendarType.HebrewLunar;

                case 9:
                    return CalendarType.GregorianMiddleEastFrench;

                case 10:
                    return CalendarType.GregorianArabic;

                case 11:
                    return CalendarType.GregorianTransliteratedEnglish;

                case 12:
                    return CalendarType.GregorianTransliteratedFrench;

                case 14:
                    return CalendarType.JapaneseLunar;

                case 15:
                    return CalendarType.ChineseLunar;

                case 16:
                    return CalendarType.SakaEra;

                case 17:
                    return CalendarType.LunarETOChinese;

                case 18:
                    return CalendarType.LunarETOKorean;

                case 19:
                    return CalendarType.LunarRokuyou;

                case 20:
                    return CalendarType.KoreanLunar;

                case 23:
                    return CalendarType.UmAlQura;

                default:
                    return CalendarType.None;
            }
        }

        /// <summary>
        /// Colour codes run from 1 to 6. 0 and any other value give None.
        /// </summary>
        internal static FlagIcon ToFlagIcon(uint x)
        {
            switch (x)
            {
                case 1:
                    return FlagIcon.Purple;

                case 2:
                    return FlagIcon.Orange;

                case 3:
                    return FlagIcon.Green;

                case 4:
                    return FlagIcon.Yellow;

                case 5:
                    return FlagIcon.Blue;

                case 6:
                    return FlagIcon.Red;

                default:
                    return FlagIcon.None;
            }
        }

        /// <summary>
        /// Mirror of ToFlagIcon. None encodes as 0, which decodes back to None.
        /// </summary>
        internal static uint ToUInt32(FlagIcon x)
        {
            switch (x)
            {
                case FlagIcon.Purple:
                    return 1;

                case FlagIcon.Orange:
                    return 2;

                case FlagIcon.Green:
                    return 3;

                case FlagIcon.Yellow:
                    return 4;

                case FlagIcon.Blue:
                    return 5;

                case FlagIcon.Red:
                    return 6;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// 1, 2 and 3 select Home, Business and Other. 0 or any other value gives None.
        /// </summary>
        internal static SelectedMailingAddress ToSelectedMailingAddress(uint x)
        {
            switch (x)
            {
                case 1:
                    return SelectedMailingAddress.Home;

                case 2:
                    return SelectedMailingAddress.Business;

                case 3:
                    return SelectedMailingAddress.Other;

                default:
                    return SelectedMailingAddress.None;
            }
        }

        /// <summary>
        /// None and unlisted members encode as 0, which decodes back to None.
        /// </summary>
        internal static uint ToUInt32(SelectedMailingAddress x)
        {
            switch (x)
            {
                case SelectedMailingAddress.Home:
                    return 1;

                case SelectedMailingAddress.Business:
                    return 2;

                case SelectedMailingAddress.Other:
                    return 3;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// 1 is Complete and 2 is Marked. 0 and anything else give None.
        /// </summary>
        internal static FlagStatus ToFlagStatus(uint x)
        {
            switch (x)
            {
                case 1:
                    return FlagStatus.Complete;

                case 2:
                    return FlagStatus.Marked;

                default:
                    return FlagStatus.None;
            }
        }

        /// <summary>
        /// Mirror of ToFlagStatus. None encodes as 0.
        /// </summary>
        internal static uint ToUInt32(FlagStatus x)
        {
            switch (x)
            {
                case FlagStatus.Complete:
                    return 1;

                case FlagStatus.Marked:
                    return 2;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Matches the whole value exactly, so only the listed codes are recognised. These are 0 to
        /// 6 in the low range, five values in steps of 65536 (65536 through 327680) and three high
        /// single bits (16777216, 33554432, 67108864). A value combining a high code with a low
        /// one, such as 16777216 + 1, matches no case and gives None. Note that 0 is MailUser, not
        /// None.
        /// </summary>
        internal static DisplayType ToDisplayType(uint x)
        {
            switch (x)
            {
                case 0:
                    return DisplayType.MailUser;

                case 1:
                    return DisplayType.DistributionList;

                case 2:
                    return DisplayType.Forum;

                case 3:
                    return DisplayType.Agent;

                case 4:
                    return DisplayType.Organization;

                case 5:
                    return DisplayType.PrivateDistributionList;

                case 6:
                    return DisplayType.RemoteMailUser;

                case 16777216:
                    return DisplayType.Folder;

                case 33554432:
                    return DisplayType.FolderLink;

                case 67108864:
                    return DisplayType.FolderSpecial;

                case 65536:
                    return DisplayType.Modifiable;

                case 131072:
                    return DisplayType.GlobalAddressBook;

                case 196608:
                    return DisplayType.LocalAddressBook;

                case 262144:
                    return DisplayType.WideAreaNetworkAddressBook;

                case 327680:
                    return DisplayType.NotSpecific;

                default:
                    return DisplayType.None;
            }
        }

        /// <summary>
        /// Each listed member returns the code that decodes to it. MailUser is 0 and the default
        /// also returns 0, so None and unlisted members encode to the MailUser code and decode back
        /// as MailUser.
        /// </summary>
        internal static uint ToUInt32(DisplayType x)
        {
            switch (x)
            {
                case DisplayType.MailUser:
                    return 0;

                case DisplayType.DistributionList:
                    return 1;

                case DisplayType.Forum:
                    return 2;

                case DisplayType.Agent:
                    return 3;

                case DisplayType.Organization:
                    return 4;

                case DisplayType.PrivateDistributionList:
                    return 5;

                case DisplayType.RemoteMailUser:
                    return 6;

                case DisplayType.Folder:
                    return 16777216;

                case DisplayType.FolderLink:
                    return 33554432;

                case DisplayType.FolderSpecial:
                    return 67108864;

                case DisplayType.Modifiable:
                    return 65536;

                case DisplayType.GlobalAddressBook:
                    return 131072;

                case DisplayType.LocalAddressBook:
                    return 196608;

                case DisplayType.WideAreaNetworkAddressBook:
                    return 262144;

                case DisplayType.NotSpecific:
                    return 327680;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Codes 0 to 4 name the colours, starting with Blue at 0. Other values give None.
        /// </summary>
        internal static NoteColor ToNoteColor(uint x)
        {
            switch (x)
            {
                case 0:
                    return NoteColor.Blue;

                case 1:
                    return NoteColor.Green;

                case 2:
                    return NoteColor.Pink;

                case 3:
                    return NoteColor.Yellow;

                case 4:
                    return NoteColor.White;

                default:
                    return NoteColor.None;
            }
        }

        /// <summary>
        /// Blue and the default both return 0, so encoding None and decoding the result gives Blue
        /// rather than None.
        /// </summary>
        internal static uint ToUInt32(NoteColor x)
        {
            switch (x)
            {
                case NoteColor.Blue:
                    return 0;

                case NoteColor.Green:
                    return 1;

                case NoteColor.Pink:
                    return 2;

                case NoteColor.Yellow:
                    return 3;

                case NoteColor.White:
                    return 4;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// 1 to 3 are To, Cc and Bcc, and 268435456 (bit 28 alone) is P1. The match is exact, so
        /// 268435456 combined with any low code, such as 268435457, gives None.
        /// </summary>
        internal static RecipientType ToRecipientType(uint x)
        {
            switch (x)
            {
                case 1:
                    return RecipientType.To;

                case 2:
                    return RecipientType.Cc;

                case 3:
                    return RecipientType.Bcc;

                case 268435456:
                    return RecipientType.P1;

                default:
                    return RecipientType.None;
            }
        }

        /// <summary>
        /// Mirror of ToRecipientType. None encodes as 0.
        /// </summary>
        internal static uint ToUInt32(RecipientType x)
        {
            switch (x)
            {
                case RecipientType.To:
                    return 1;

                case RecipientType.Cc:
                    return 2;

                case RecipientType.Bcc:
                    return 3;

                case RecipientType.P1:
                    return 268435456;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Low is stored as uint.MaxValue, the unsigned reading of the 32-bit pattern of -1, so a
        /// signed -1 reinterpreted as uint lands on Low. 1 is High and 0 is Normal. Any other
        /// value, such as 2, gives None.
        /// </summary>
        internal static Priority ToPriority(uint x)
        {
            switch (x)
            {
                case uint.MaxValue:
                    return Priority.Low;

                case 1:
                    return Priority.High;

                case 0:
                    return Priority.Normal;

                default:
                    return Priority.None;
            }
        }

        /// <summary>
        /// Low returns uint.MaxValue, which reads as -1 when taken as a signed 32-bit integer. None
        /// shares 0 with Normal, so encoding None and decoding again gives Normal.
        /// </summary>
        internal static uint ToUInt32(Priority x)
        {
            switch (x)
            {
                case Priority.Low:
                    return uint.MaxValue;

                case Priority.High:
                    return 1;

                case Priority.Normal:
                    return 0;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// 1 to 3 map to Personal, Private and Confidential. 0 and any other value give None, so
        /// None doubles as the member for 0.
        /// </summary>
        internal static Sensitivity ToSensitivity(uint x)
        {
            switch (x)
            {
                case 1:
                    return Sensitivity.Personal;

                case 2:
                    return Sensitivity.Private;

                case 3:
                    return Sensitivity.Confidential;

                default:
                    return Sensitivity.None;
            }
        }

        /// <summary>
        /// None encodes as 0, which ToSensitivity turns back into None.
        /// </summary>
        internal static uint ToUInt32(Sensitivity x)
        {
            switch (x)
            {
                case Sensitivity.Personal:
                    return 1;

                case Sensitivity.Private:
                    return 2;

                case Sensitivity.Confidential:
                    return 3;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// The scale is 0 Low, 1 Normal, 2 High. Values outside 0 to 2 give None.
        /// </summary>
        internal static Importance ToImportance(uint x)
        {
            switch (x)
            {
                case 1:
                    return Importance.Normal;

                case 2:
                    return Importance.High;

                case 0:
                    return Importance.Low;

                default:
                    return Importance.None;
            }
        }

        /// <summary>
        /// Unlike most encoders here, the default returns 1 rather than 0. None and unlisted
        /// members therefore encode as the Normal code and decode back as Normal.
        /// </summary>
        internal static uint ToUInt32(Importance x)
        {
            switch (x)
            {
                case Importance.Normal:
                    return 1;

                case Importance.High:
                    return 2;

                case Importance.Low:
                    return 0;

                default:
                    return 1;
            }
        }

        /// <summary>
        /// 0 is New, 1 is Delegated and 2 is Own. Other values give None.
        /// </summary>
        internal static TaskOwnership ToTaskOwnership(uint x)
        {
            switch (x)
            {
                case 0:
                    return TaskOwnership.New;

                case 1:
                    return TaskOwnership.Delegated;

                case 2:
                    return TaskOwnership.Own;

                default:
                    return TaskOwnership.None;
            }
        }

        /// <summary>
        /// New and the default both return 0, so None encodes as the New code.
        /// </summary>
        internal static uint ToUInt32(TaskOwnership x)
        {
            switch (x)
            {
                case TaskOwnership.New:
                    return 0;

                case TaskOwnership.Delegated:
                    return 1;

                case TaskOwnership.Own:
                    return 2;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Codes run from 0 to 4, with Owned at 0. Other values give None.
        /// </summary>
        internal static TaskDelegationState ToTaskDelegationState(uint x)
        {
            switch (x)
            {
                case 0:
                    return TaskDelegationState.Owned;

                case 1:
                    return TaskDelegationState.OwnNew;

                case 2:
                    return TaskDelegationState.Accepted;

                case 3:
                    return TaskDelegationState.Declined;

                case 4:
                    return TaskDelegationState.NoMatch;

                default:
                    return TaskDelegationState.None;
            }
        }

        /// <summary>
        /// Owned and the default share 0, so None round-trips to Owned.
        /// </summary>
        internal static uint ToUInt32(TaskDelegationState x)
        {
            switch (x)
            {
                case TaskDelegationState.Owned:
                    return 0;

                case TaskDelegationState.OwnNew:
                    return 1;

                case TaskDelegationState.Accepted:
                    return 2;

                case TaskDelegationState.Declined:
                    return 3;

                case TaskDelegationState.NoMatch:
                    return 4;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// 0 is Free through 3 OutOfOffice. Any other value gives None.
        /// </summary>
        internal static BusyStatus ToBusyStatus(uint x)
        {
            switch (x)
            {
                case 0:
                    return BusyStatus.Free;

                case 1:
                    return BusyStatus.Tentative;

                case 2:
                    return BusyStatus.Busy;

                case 3:
                    return BusyStatus.OutOfOffice;

                default:
                    return BusyStatus.None;
            }
        }

        /// <summary>
        /// Free and the default share 0, so encoding None and decoding gives Free.
        /// </summary>
        internal static uint ToUInt32(BusyStatus x)
        {
            switch (x)
            {
                case BusyStatus.Free:
                    return 0;

                case BusyStatus.Tentative:
                    return 1;

                case BusyStatus.Busy:
                    return 2;

                case BusyStatus.OutOfOffice:
                    return 3;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Codes 1 to 6 name the recurrence kinds. 0 and anything above 6 give None.
        /// </summary>
        internal static RecurrenceType ToRecurrenceType(uint x)
        {
            switch (x)
            {
                case 1:
                    return RecurrenceType.Daily;

                case 2:
                    return RecurrenceType.Weekly;

                case 3:
                    return RecurrenceType.Monthly;

                case 4:
                    return RecurrenceType.Yearly;

                case 5:
                    return RecurrenceType.MonthNth;

                case 6:
                    return RecurrenceType.YearNth;

                default:
                    return RecurrenceType.None;
            }
        }

        /// <summary>
        /// Mirror of ToRecurrenceType. None encodes as 0, which decodes back to None.
        /// </summary>
        internal static uint ToUInt32(RecurrenceType x)
        {
            switch (x)
            {
                case RecurrenceType.Daily:
                    return 1;

                case RecurrenceType.Weekly:
                    return 2;

                case RecurrenceType.Monthly:
                    return 3;

                case RecurrenceType.Yearly:
                    return 4;

                case RecurrenceType.MonthNth:
                    return 5;

                case RecurrenceType.YearNth:
                    return 6;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Codes 1 to 5 name the responses. 0 and other values give None.
        /// </summary>
        internal static ResponseStatus ToResponseStatus(uint x)
        {
            switch (x)
            {
                case 1:
                    return ResponseStatus.Organized;

                case 2:
                    return ResponseStatus.Tentative;

                case 3:
                    return ResponseStatus.Accepted;

                case 4:
                    return ResponseStatus.Declined;

                case 5:
                    return ResponseStatus.NotResponded;

                default:
                    return ResponseStatus.None;
            }
        }

        /// <summary>
        /// Mirror of ToResponseStatus. None encodes as 0, which decodes back to None.
        /// </summary>
        internal static uint ToUInt32(ResponseStatus x)
        {
            switch (x)
            {
                case ResponseStatus.Organized:
                    return 1;

                case ResponseStatus.Tentative:
                    return 2;

                case ResponseStatus.Accepted:
                    return 3;

                case ResponseStatus.Declined:
                    return 4;

                case ResponseStatus.NotResponded:
                    return 5;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Code 2 has no case, so like any other unlisted value it decodes to None. 0 is NonMeeting
        /// rather than None.
        /// </summary>
        internal static MeetingStatus ToMeetingStatus(uint x)
        {
            switch (x)
            {
                case 0:
                    return MeetingStatus.NonMeeting;

                case 1:
                    return MeetingStatus.Meeting;

                case 3:
                    return MeetingStatus.Received;

                case 4:
                    return MeetingStatus.CanceledOrganizer;

                case 5:
                    return MeetingStatus.Canceled;

                default:
                    return MeetingStatus.None;
            }
        }

        /// <summary>
        /// NonMeeting and the default share 0, so None encodes as the NonMeeting code.
        /// </summary>
        internal static uint ToUInt32(MeetingStatus x)
        {
            switch (x)
            {
                case MeetingStatus.NonMeeting:
                    return 0;

                case MeetingStatus.Meeting:
                    return 1;

                case MeetingStatus.Received:
                    return 3;

                case MeetingStatus.CanceledOrganizer:
                    return 4;

                case MeetingStatus.Canceled:
                    return 5;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Codes run from 0 to 4, with NotStarted at 0. Others give None.
        /// </summary>
        internal static TaskStatus ToTaskStatus(uint x)
        {
            switch (x)
            {
                case 0:
                    return TaskStatus.NotStarted;

                case 1:
                    return TaskStatus.InProgress;

                case 2:
                    return TaskStatus.Completed;

                case 3:
                    return TaskStatus.WaitingOnOthers;

                case 4:
                    return TaskStatus.Deferred;

                default:
                    return TaskStatus.None;
            }
        }

        /// <summary>
        /// NotStarted and the default share 0, so None encodes and decodes as NotStarted.
        /// </summary>
        internal static uint ToUInt32(TaskStatus x)
        {
            switch (x)
            {
                case TaskStatus.NotStarted:
                    return 0;

                case TaskStatus.InProgress:
                    return 1;

                case TaskStatus.Completed:
                    return 2;

                case TaskStatus.WaitingOnOthers:
                    return 3;

                case TaskStatus.Deferred:
                    return 4;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Codes run from 0 to 6, with 0 meaning NoAttachment. Any other value gives None.
        /// </summary>
        internal static AttachmentMethod ToAttachmentMethod(uint x)
        {
            switch (x)
            {
                case 0:
                    return AttachmentMethod.NoAttachment;

                case 1:
                    return AttachmentMethod.AttachByValue;

                case 2:
                    return AttachmentMethod.AttachByReference;

                case 3:
                    return AttachmentMethod.AttachByReferenceResolve;

                case 4:
                    return AttachmentMethod.AttachByReferenceOnly;

                case 5:
                    return AttachmentMethod.EmbeddedMessage;

                case 6:
                    return AttachmentMethod.Ole;

                default:
                    return AttachmentMethod.None;
            }
        }

        /// <summary>
        /// NoAttachment and the default share 0, so None encodes and decodes as NoAttachment.
        /// </summary>
        internal static uint ToUInt32(AttachmentMethod x)
        {
            switch (x)
            {
                case AttachmentMethod.NoAttachment:
                    return 0;

                case AttachmentMethod.AttachByValue:
                    return 1;

                case AttachmentMethod.AttachByReference:
                    return 2;

                case AttachmentMethod.AttachByReferenceResolve:
                    return 3;

                case AttachmentMethod.AttachByReferenceOnly:
                    return 4;

                case AttachmentMethod.EmbeddedMessage:
                    return 5;

                case AttachmentMethod.Ole:
                    return 6;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Matches exact values, not bits. 1 and 2 are recognised, but 3, with both bits set,
        /// matches no case and gives None, as does 0.
        /// </summary>
        internal static AttachmentFlags ToAttachmentFlags(uint x)
        {
            switch (x)
            {
                case 1:
                    return AttachmentFlags.InvisibleInHtml;

                case 2:
                    return AttachmentFlags.InvisibleInRtf;

                default:
                    return AttachmentFlags.None;
            }
        }

        /// <summary>
        /// Encodes a single member, so at most one of the two bits is ever set. None gives 0.
        /// </summary>
        internal static uint ToUInt32(AttachmentFlags x)
        {
            switch (x)
            {
                case AttachmentFlags.InvisibleInHtml:
                    return 1;

                case AttachmentFlags.InvisibleInRtf:
                    return 2;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reads a property tag, using only its low 16 bits. Within them, the low 12 bits give the
        /// base type, and bits 12 to 15 choose between the single- and multi-valued tables.
        /// Example: x = 0x0037001F keeps 0x001F, type 31, kind 0, giving String. x = 0x0037101F
        /// keeps 0x101F, type 31, kind 0x1000, giving MultipleString.
        /// </summary>
        internal static PropertyType ToPropertyType(uint x)
        {
            // The mask discards the upper 16 bits, so tags that differ only there map to the same
            // member.
            ushort id = (ushort)(x & 0xffff);
            // Masking with 0xFFF keeps 258 (0x102) intact, which is why Binary can be matched as
            // 258 in both tables below.
            ushort type = (ushort)(id & 0xFFF);
            // kind is the top four bits of id. Any nonzero value, not only 0x1000, selects the
            // multi-valued table.
            int kind = (id & 0xF000);

            if (kind == 0)
            {
                switch (type)
                {
                    case 2:
                        return PropertyType.Integer16;

                    case 3:
                        return PropertyType.Integer32;

                    case 4:
                        return PropertyType.Floating32;

                    case 5:
                        return PropertyType.Floating64;

                    case 6:
                        return PropertyType.Currency;

                    case 7:
                        return PropertyType.FloatingTime;

                    case 11:
                        return PropertyType.Boolean;

                    case 13:
                        return PropertyType.Object;

                    case 20:
                        return PropertyType.Integer64;

                    case 30:
                        return PropertyType.String8;

                    case 31:
                        return PropertyType.String;

                    case 64:
                        return PropertyType.Time;

                    case 72:
                        return PropertyType.Guid;

                    case 258:
                        return PropertyType.Binary;

                    // Any unlisted base type, such as 0, 1 or 12, is read as String rather than
                    // rejected.
                    default:
                        return PropertyType.String;
                }
            }
            else
            {
                // This table has no case for 11 or 13. A multi-valued Boolean or Object tag
                // therefore falls to the default MultipleString, as does any unrecognised type.
                switch (type)
                {
                    case 2:
                        return PropertyType.MultipleInteger16;

                    case 3:
                        return PropertyType.MultipleInteger32;

                    case 4:
                        return PropertyType.MultipleFloating32;

                    case 5:
                        return PropertyType.MultipleFloating64;

                    case 6:
                        return PropertyType.MultipleCurrency;

                    case 7:
                        return PropertyType.MultipleFloatingTime;

                    case 20:
                        return PropertyType.MultipleInteger64;

                    case 30:
                        return PropertyType.MultipleString8;

                    case 31:
                        return PropertyType.MultipleString;

                    case 64:
                        return PropertyType.MultipleTime;

                    case 72:
                        return PropertyType.MultipleGuid;

                    case 258:
                        return PropertyType.MultipleBinary;

                    default:
                        return PropertyType.MultipleString;
                }
            }
        }
    }
}
