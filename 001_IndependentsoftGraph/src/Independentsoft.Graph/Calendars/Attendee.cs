using Independentsoft.Graph.ChangeNotifications;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Represents an Attendee.</summary>
    public class Attendee : ICreatable, IUpdatable
	{
        /// <summary>
        /// Gets the response status of the attendee. Read-only.
        /// </summary>
        public ResponseStatus Status
		{
			get { return status; }			
		}

		private readonly ResponseStatus status;

		/// <summary>
		/// Required. The type of the attendee.
		/// </summary>
        public AttendeeType Type
		{
			get { return type; }			
			set { type = value; }
		}

		private AttendeeType type;

		/// <summary>
		/// Required. The attendee's email address.
		/// </summary>
        public EmailAddress EmailAddress
		{
			get { return emailAddress; }			
			set { emailAddress = value; }
		}

		private EmailAddress emailAddress;

		public Attendee()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Attendee class.
        /// </summary>
        /// <param name="emailAddress">Email address</param>
        public Attendee(string emailAddress)
        {
            EmailAddress = new EmailAddress(emailAddress);
        }

        /// <summary>
        /// Initializes a new instance of the Attendee class.
        /// </summary>
        /// <param name="emailAddress">Email address</param>
        public Attendee(EmailAddress emailAddress)
        {
            EmailAddress = emailAddress;
        }

        /// <summary>
        /// Initializes a new instance of the Attendee class.
        /// </summary>
        /// <param name="emailAddress">Email address</param>
		/// <param name="type">Type</param>
        public Attendee(string emailAddress, AttendeeType type)
        {
            EmailAddress = new EmailAddress(emailAddress);
            Type = type;
        }

        /// <summary>
        /// Initializes a new instance of the Attendee class.
        /// </summary>
        /// <param name="emailAddress">Email address</param>
		/// <param name="type">Type</param>
        public Attendee(EmailAddress emailAddress, AttendeeType type)
        {
            EmailAddress = emailAddress;
            Type = type;
        }

		internal Attendee(Json.Parser.JsonObject jsonObject)
        {
			Json.Parser.JsonObject statusJsonObject = jsonObject.GetObjectValue("status");

			if (statusJsonObject != null)
			{
				status = new ResponseStatus(statusJsonObject);
			}

			string typeValue = jsonObject.GetStringValue("type");

			if (typeValue != null)
			{
				Type = GraphEnumMapping.ToAttendeeType(typeValue);
			}

			Json.Parser.JsonObject emailAddressJsonObject = jsonObject.GetObjectValue("emailAddress");

			if (emailAddressJsonObject != null)
			{
				EmailAddress = new EmailAddress(emailAddressJsonObject);
			}
		}

		 /// <exclude />
		public string ToCreateJson()
		{
			string content = "{";

			if (EmailAddress != null)
			{
				content = content + JsonWriter.CreateStringProperty("type", GraphEnumMapping.ToString(Type));
				content = content + JsonWriter.CreatableObjectProperty("emailAddress", EmailAddress);
			}
			
			content = content.TrimEnd(',');
			content = content + "}";

			return content;
        }

		 /// <exclude />
        public string ToUpdateJson()
        {
			return ToUpdateJson(null);
		}


		 /// <exclude />
        public string ToUpdateJson(IList<string> propertyNames)
        {
			if(propertyNames == null)
			{
				propertyNames = new List<string>();
			}

			string content = "{";

			if (propertyNames.Contains("type") || propertyNames.Count == 0)
			{
				content = content + JsonWriter.UpdateStringProperty("type", GraphEnumMapping.ToString(Type));
			}

			if (propertyNames.Contains("emailAddress") || (propertyNames.Count == 0 && EmailAddress != null))
			{
				content = content + JsonWriter.UpdatableObjectProperty("emailAddress", EmailAddress);
			}
			
			content = content.TrimEnd(',');
			content = content + "}";

            return content;
		}

        public override string ToString()
        {
            if (EmailAddress != null)
            {
                return EmailAddress.ToString();
            }

            return base.ToString();
        }
	}
}
