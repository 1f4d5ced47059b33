/*
 * Holds a mailbox as an optional display name plus an address. Parse splits a text form into those
 * two fields, and ToString joins them back as a quoted name followed by the address in angle
 * brackets.
 */
using System;

namespace Independentsoft.Email.Mime
{
    /// <summary>
    /// Represents a Mailbox on Mime protocol.
    /// </summary>
    public class Mailbox
    {
        string emailAddress;
        string name;

        public Mailbox()
        {

        }

		/// <param name="emailAddress">An email address e.g. mailbox@domain.com</param>
		/// <param name="name">The name of the mailbox.</param>
		public Mailbox(string emailAddress, string name)
        {
            this.emailAddress = emailAddress;
            this.name = name;
        }

        /// <param name="mailbox">Full mailbox address e.g. "User Name" &lt;mailbox@domain.com&gt; </param>
		public Mailbox(string mailbox)
        {
            Parse(mailbox);
        }

        /// <summary>
        /// A null input leaves both fields as they were. Any other input replaces both, even if one
        /// of them comes out null.
        /// </summary>
        internal void Parse(string mailbox)
        {
            if(mailbox != null)
            {
                while(mailbox.Trim() != mailbox)
                {
                    mailbox = mailbox.Trim();
                }

                // This is a single pass, so a run of three spaces becomes two.
                mailbox = mailbox.Replace("  ", " ");

                // The last '<', '>' and space decide the split, so an earlier bracket or space
                // inside the name does not count.
                int index1 = mailbox.LastIndexOf('<');
                int index2 = mailbox.LastIndexOf('>');
                int index3 = mailbox.LastIndexOf(' ');

                string emailAddress = null;
                string name = null;

                if (index1 > -1 && index2 > index1)
                {
                    name = mailbox.Substring(0, index1);
                    emailAddress = mailbox.Substring(index1 + 1, index2 - index1 - 1);
                }
                else if (index3 == -1)
                {
                    emailAddress = mailbox;
                }
                else
                {
                    name = mailbox.Substring(0, index3);
                    emailAddress = mailbox.Substring(index3 + 1);
                }

                if (name != null)
                {
                    // Spaces and double quotes are stripped only from the ends of the name.
                    name = name.Trim(new char[] { ' ', '"'});
                }

                this.emailAddress = emailAddress;
                this.name = name;
            }
        }

        public override string ToString()
        {
            string part1 = null;
            string part2 = null;

            if (this.name != null && this.name.Length > 0)
            {
                part1 = "\"" + this.name.Trim() + "\"";
            }

            if (this.emailAddress != null && this.emailAddress.Length > 0)
            {
                part2 = "<" + this.emailAddress.Trim() + ">";
            }

            if (part1 != null)
            {
                // If the address is empty, part2 is null and the result ends with a space after
                // the quoted name.
                return part1 + " " + part2;
            }
            else
            {
                // This returns null when both the name and the address are null or empty.
                return part2;
            }
        }

        /// <summary>
        /// Gets or sets the name of the mailbox.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the email address of the mailbox.
        /// </summary>
        public string EmailAddress
        {
            get
            {
                return emailAddress;
            }
            set
            {
                emailAddress = value;
            }
        }
    }
}
