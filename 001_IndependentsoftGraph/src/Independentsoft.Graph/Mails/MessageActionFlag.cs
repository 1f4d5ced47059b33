using System;

namespace Independentsoft.Graph.Mails
{
    ///<summary>Specifies the flag value that indicates the action that is needed for the message. Most flag values are not supported for work or school accounts. </summary>
      /// <remarks>Action attribute values.</remarks>

    public enum MessageActionFlag
    {
        ///<summary>None.</summary>
    /// <remarks>None value.</remarks>

        None,
        ///<summary>Represents any followup action.</summary>
    /// <remarks>Any followup action.</remarks>

        Any,
        ///<summary>Represents call action.</summary>
    /// <remarks>Call action.</remarks>

        Call,
        ///<summary>Represents do not forward action.</summary>
    /// <remarks>Do not forward action.</remarks>

        DoNotForward,
        ///<summary>Represents follow up action.</summary>
    /// <remarks>Follow up action.</remarks>

        FollowUp,
        ///<summary>Represents for your information action.</summary>
    /// <remarks>For your information action.</remarks>

        ForYourInformation,
        ///<summary>Represents forward action.</summary>
    /// <remarks>Forward action.</remarks>

        Forward,
        ///<summary>Represents no response necessary action.</summary>
    /// <remarks>No response necessary action.</remarks>

        NoResponseNecessary,
        ///<summary>Represents read action.</summary>
    /// <remarks>Read action.</remarks>

        Read,
        ///<summary>Represents reply action.</summary>
    /// <remarks>Reply action.</remarks>

        Reply,
        ///<summary>Represents reply to all action.</summary>
    /// <remarks>Reply to all action.</remarks>

        ReplyToAll,
        ///<summary>Represents review action.</summary>
    /// <remarks>Review action.</remarks>
        Review
    }
    /// <summary>
    /// Converts between MessageActionFlag and camel-case strings. Every string ToString emits is
    /// mapped back to the same member by ToEnum.
    /// </summary>
    internal class MessageActionFlagHelper
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so "Call" or "call " falls through to None. So do
        /// null and the empty string, because a switch on a null string takes the default branch.
        /// </summary>
        public static MessageActionFlag ToEnum(string value)
        {
            switch (value)
            {
                case "any":
                    return MessageActionFlag.Any;
                case "call":
                    return MessageActionFlag.Call;
                case "doNotForward":
                    return MessageActionFlag.DoNotForward;
                case "followUp":
                    return MessageActionFlag.FollowUp;
                case "forYourInformation":
                    return MessageActionFlag.ForYourInformation;
                case "forward":
                    return MessageActionFlag.Forward;
                case "noResponseNecessary":
                    return MessageActionFlag.NoResponseNecessary;
                case "read":
                    return MessageActionFlag.Read;
                case "reply":
                    return MessageActionFlag.Reply;
                case "replyToAll":
                    return MessageActionFlag.ReplyToAll;
                case "review":
                    return MessageActionFlag.Review;
                // "notFlagged" also lands here, so None round-trips: None becomes "notFlagged" in
                // ToString, and "notFlagged" becomes None here.
                default:
                    return MessageActionFlag.None;
            }
        }

        /// <summary>
        /// Never returns null. None and any integer cast outside the declared members both become
        /// "notFlagged".
        /// </summary>
        public static string ToString(MessageActionFlag value)
        {
            switch (value)
            {
                case MessageActionFlag.Any:
                    return "any";
                case MessageActionFlag.Call:
                    return "call";
                case MessageActionFlag.DoNotForward:
                    return "doNotForward";
                case MessageActionFlag.FollowUp:
                    return "followUp";
                case MessageActionFlag.ForYourInformation:
                    return "forYourInformation";
                case MessageActionFlag.Forward:
                    return "forward";
                case MessageActionFlag.NoResponseNecessary:
                    return "noResponseNecessary";
                case MessageActionFlag.Read:
                    return "read";
                case MessageActionFlag.Reply:
                    return "reply";
                case MessageActionFlag.ReplyToAll:
                    return "replyToAll";
                case MessageActionFlag.Review:
                    return "review";
                default:
                    return "notFlagged";
            }
        }
    }

   
}
