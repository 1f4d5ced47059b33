/*
 * Translates between the enum values used by the MIME classes and the text written in header
 * fields, in both directions. Each pair of overloads has a parse method that takes a string and a
 * format method that takes the enum. The parse methods never throw: null or unrecognised text goes
 * to a fallback member, so several inputs can map to one value. ContentDisposition and Header use
 * these methods to read and write field text, and HeaderList converts an enum to a name before its
 * case-insensitive search. The class holds no state, so the methods can be called in any order.
 */
using System;
using System.IO;

namespace Independentsoft.Email.Mime
{
    internal class EmailUtil
    {
        /// <summary>
        /// Reads the encoding letter of an encoded-word. Null, or any text other than the letter Q
        /// in either case, gives Binary. So "q" gives QuotedPrintable, while "B", "b" or "X" all
        /// give Binary.
        /// </summary>
        internal static HeaderEncoding GetHeaderEncoding(string value)
        {
            if (value == null)
            {
                return HeaderEncoding.Binary;
            }

            // Uppercasing makes the test case-insensitive. The value is not trimmed, so " Q" with
            // a leading space falls through to Binary.
            value = value.ToUpper();

            if (value == "Q")
            {
                return HeaderEncoding.QuotedPrintable;
            }
            else
            {
                return HeaderEncoding.Binary;
            }
        }

        /// <summary>
        /// This is the inverse of the string overload: QuotedPrintable becomes "Q" and every other
        /// member becomes "B". Since "B" parses back to Binary, both Binary and QuotedPrintable
        /// survive a round trip.
        /// </summary>
        internal static string GetHeaderEncoding(HeaderEncoding encoding)
        {
            if (encoding == HeaderEncoding.QuotedPrintable)
            {
                return "Q";
            }
            else
            {
                return "B";
            }
        }

        /// <summary>
        /// Parses a Content-Transfer-Encoding value. Null and any unlisted token fall back to
        /// SevenBit, which is the member the formatter below writes as "7bit".
        /// </summary>
        internal static ContentTransferEncoding GetContentTransferEncoding(string value)
        {
            if (value == null)
            {
                return ContentTransferEncoding.SevenBit;
            }

            // Lowercasing lets "Base64" or "QUOTED-PRINTABLE" match. The value is not trimmed, so
            // surrounding whitespace must be removed first; otherwise "base64 " is read as
            // SevenBit.
            value = value.ToLower();

            if (value == "base64")
            {
                return ContentTransferEncoding.Base64;
            }
            else if (value == "quoted-printable")
            {
                return ContentTransferEncoding.QuotedPrintable;
            }
            else if (value == "8bit")
            {
                return ContentTransferEncoding.EightBit;
            }
            else if (value == "binary")
            {
                return ContentTransferEncoding.Binary;
            }
            else
            {
                return ContentTransferEncoding.SevenBit;
            }
        }

        /// <summary>
        /// Each named case returns the exact lowercase token that the parser above accepts, so
        /// those four members round-trip. The default branch covers SevenBit and any other member,
        /// and writes all of them as "7bit".
        /// </summary>
        internal static string GetContentTransferEncoding(ContentTransferEncoding standard)
        {
            switch (standard)
            {
                case ContentTransferEncoding.Base64:
                    {
                        return "base64";
                    }
                case ContentTransferEncoding.QuotedPrintable:
                    {
                        return "quoted-printable";
                    }
                case ContentTransferEncoding.EightBit:
                    {
                        return "8bit";
                    }
                case ContentTransferEncoding.Binary:
                    {
                        return "binary";
                    }
                default:
                    {
                        return "7bit";
                    }
            }
        }

        /// <summary>
        /// Any member other than Inline, which in this enum means Attachment, is written as
        /// "attachment".
        /// </summary>
        internal static string GetContentDisposition(ContentDispositionType standard)
        {
            if (standard == ContentDispositionType.Inline)
            {
                return "inline";
            }
            else
            {
                return "attachment";
            }
        }

        /// <summary>
        /// Parses the segment before the first semicolon, which ContentDisposition.Parse passes in
        /// untrimmed. " Inline " gives Inline, while null, "attachment" or any other word gives
        /// Attachment.
        /// </summary>
        internal static ContentDispositionType GetContentDispositionType(string contentDispositionType)
        {
            if (contentDispositionType != null)
            {
                // Unlike the transfer-encoding parser, this one trims. Trimming is what lets
                // "attachment; filename=a.txt" with a leading space still compare correctly.
                contentDispositionType = contentDispositionType.ToLower().Trim();

                if (contentDispositionType == "inline")
                {
                    return ContentDispositionType.Inline;
                }
                else
                {
                    return ContentDispositionType.Attachment;
                }
            }
            else
            {
                return ContentDispositionType.Attachment;
            }
        }

        /// <summary>
        /// Returns the canonical mixed-case field name for a StandardHeader. Header's constructor
        /// uses this name as the stored header name. HeaderList's enum indexer and Remove overload
        /// use it as the search key.
        /// </summary>
        internal static string GetStandardHeader(StandardHeader standardHeader)
        {
            switch (standardHeader)
            {
                case StandardHeader.ReturnPath:
                    {
                        return "Return-Path";
                    }
                case StandardHeader.ResentDate:
                    {
                        return "Resent-Date";
                    }
                case StandardHeader.ResentFrom:
                    {
                        return "Resent-From";
                    }
                case StandardHeader.ResentSender:
                    {
                        return "Resent-Sender";
                    }
                case StandardHeader.ResentTo:
                    {
                        return "Resent-To";
                    }
                case StandardHeader.ResentCc:
                    {
                        return "Resent-Cc";
                    }
                case StandardHeader.ResentBcc:
                    {
                        return "Resent-Bcc";
                    }
                case StandardHeader.ResentMessageID:
                    {
                        return "Resent-Message-ID";
                    }
                case StandardHeader.From:
                    {
                        return "From";
                    }
                case StandardHeader.Sender:
                    {
                        return "Sender";
                    }
                case StandardHeader.ReplyTo:
                    {
                        return "Reply-To";
                    }
                case StandardHeader.To:
                    {
                        return "To";
                    }
                case StandardHeader.Cc:
                    {
                        return "Cc";
                    }
                case StandardHeader.Bcc:
                    {
                        return "Bcc";
                    }
                case StandardHeader.MessageID:
                    {
                        return "Message-ID";
                    }
                case StandardHeader.InReplyTo:
                    {
                        return "In-Reply-To";
                    }
                case StandardHeader.References:
                    {
                        return "References";
                    }
                case StandardHeader.Subject:
                    {
                        return "Subject";
                    }
                case StandardHeader.Comments:
                    {
                        return "Comments";
                    }
                case StandardHeader.Keywords:
                    {
                        return "Keywords";
                    }
                case StandardHeader.Date:
                    {
                        return "Date";
                    }
                case StandardHeader.Received:
                    {
                        return "Received";
                    }
                case StandardHeader.MimeVersion:
                    {
                        return "MIME-Version";
                    }
                case StandardHeader.ContentType:
                    {
                        return "Content-Type";
                    }
                case StandardHeader.ContentID:
                    {
                        return "Content-ID";
                    }
                case StandardHeader.ContentTransferEncoding:
                    {
                        return "Content-Transfer-Encoding";
                    }
                case StandardHeader.ContentDescription:
                    {
                        return "Content-Description";
                    }
                case StandardHeader.ContentDisposition:
                    {
                        return "Content-Disposition";
                    }
                case StandardHeader.ContentLocation:
                    {
                        return "Content-Location";
                    }
                // ContentLength has no case of its own. It and any value outside the listed
                // members land here and produce "Content-Length".
                default:
                    {
                        return "Content-Length";
                    }
            }
        }

        /// <summary>
        /// Reverse lookup from a field name. Every comparison is ordinal and case-sensitive, so
        /// "Content-Type" matches but "content-type" does not. HeaderList finds headers without
        /// regard to case, so a name that HeaderList matches can still fail every test here.
        /// </summary>
        internal static StandardHeader GetStandardHeader(string name)
        {
            if (name == "Return-Path")
            {
                return StandardHeader.ReturnPath;
            }
            else if (name == "Resent-Date")
            {
                return StandardHeader.ResentDate;
            }
            else if (name == "Resent-From")
            {
                return StandardHeader.ResentFrom;
            }
            else if (name == "Resent-Sender")
            {
                return StandardHeader.ResentSender;
            }
            else if (name == "Resent-To")
            {
                return StandardHeader.ResentTo;
            }
            else if (name == "Resent-Cc")
            {
                return StandardHeader.ResentCc;
            }
            else if (name == "Resent-Bcc")
            {
                return StandardHeader.ResentBcc;
            }
            else if (name == "Resent-Message-ID")
            {
                return StandardHeader.ResentMessageID;
            }
            else if (name == "From")
            {
                return StandardHeader.From;
            }
            else if (name == "Sender")
            {
                return StandardHeader.Sender;
            }
            else if (name == "Reply-To")
            {
                return StandardHeader.ReplyTo;
            }
            else if (name == "To")
            {
                return StandardHeader.To;
            }
            else if (name == "Cc")
            {
                return StandardHeader.Cc;
            }
            else if (name == "Bcc")
            {
                return StandardHeader.Bcc;
            }
            else if (name == "Message-ID")
            {
                return StandardHeader.MessageID;
            }
            else if (name == "In-Reply-To")
            {
                return StandardHeader.InReplyTo;
            }
            else if (name == "References")
            {
                return StandardHeader.References;
            }
            else if (name == "Subject")
            {
                return StandardHeader.Subject;
            }
            else if (name == "Comments")
            {
                return StandardHeader.Comments;
            }
            else if (name == "Keywords")
            {
                return StandardHeader.Keywords;
            }
            else if (name == "Date")
            {
                return StandardHeader.Date;
            }
            else if (name == "Received")
            {
                return StandardHeader.Received;
            }
            else if (name == "MIME-Version")
            {
                return StandardHeader.MimeVersion;
            }
            else if (name == "Content-Type")
            {
                return StandardHeader.ContentType;
            }
            else if (name == "Content-ID")
            {
                return StandardHeader.ContentID;
            }
            else if (name == "Content-Transfer-Encoding")
            {
                return StandardHeader.ContentTransferEncoding;
            }
            else if (name == "Content-Description")
            {
                return StandardHeader.ContentDescription;
            }
            else if (name == "Content-Disposition")
            {
                return StandardHeader.ContentDisposition;
            }
            else if (name == "Content-Location")
            {
                return StandardHeader.ContentLocation;
            }
            else
            {
                // Null, an unknown name, or a known name in other letter case all return
                // ContentLength. A ContentLength result therefore does not by itself show that the
                // input was "Content-Length".
                return StandardHeader.ContentLength;
            }
        }
    }
}
