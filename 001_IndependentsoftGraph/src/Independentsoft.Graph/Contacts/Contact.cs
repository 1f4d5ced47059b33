/*
 * Contact holds a contact record read from a JSON object and writes it back as JSON text for
 * create and update requests. The internal constructor copies camelCase JSON keys into the public
 * fields, the readonly server values and the seven lists. ToCreateJson writes only values that are
 * set. ToUpdateJson writes either the properties named by the caller or, when none are named,
 * every value that is set. Both writers start with "{", append one fragment per property from
 * JsonWriter in the same fixed order, strip trailing commas and close with "}". Id, the change key
 * and the created and modified times are read from JSON but never written by either writer.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Contacts
{
	/// <summary>
	/// The two writer methods back the ICreatable and IUpdatable contracts; the rest of the class
	/// is plain data plus the JSON-reading constructor.
	/// </summary>
	public class Contact : ICreatable, IUpdatable
	{
		/// <summary>
		/// Every collection is readonly and created here, so it is never null; callers fill it
		/// through the matching property, and both writers test Count rather than null.
		/// </summary>
		private readonly IList < string > categories = new List < string >();
		private readonly IList < string > children = new List < string >();
		private readonly IList < EmailAddress > emailAddresses = new List < EmailAddress >();
		private readonly IList < string > imaddresses = new List < string >();
		private readonly IList < PhysicalAddress > postalAddresses = new List < PhysicalAddress >();
		private readonly IList < Phone > phones = new List < Phone >();
		private readonly IList < Website > websites = new List < Website >();
		/// <summary>
		/// Read from "id" but left out of both writers, so changing it does not change any JSON
		/// this class produces.
		/// </summary>
		public string Id;
		private readonly string changeKey;
		public string AssistantName;
		/// <summary>
		/// DateTime.MinValue, the default, means "no birthday": both writers skip it unless it is
		/// strictly later than MinValue.
		/// </summary>
		public DateTime Birthday;
		public string CompanyName;
		/// <summary>
		/// Like lastModifiedTime, readonly and only set from "createdDateTime" in the JSON
		/// constructor; otherwise it stays DateTime.MinValue.
		/// </summary>
		private readonly DateTime createdTime;
		public string Department;
		public string DisplayName;
		public string FileAs;
		/// <summary>
		/// Stays null unless the JSON held a "flag" object or the caller assigns one; the writers
		/// check for null before using it.
		/// </summary>
		public FollowupFlag Flag;
		public string Gender;
		public string Generation;
		public string GivenName;
		public string Initials;
		public string JobTitle;
		private readonly DateTime lastModifiedTime;
		public string Manager;
		public string MiddleName;
		public string NickName;
		public string OfficeLocation;
		public string ParentFolderId;
		public string PersonalNotes;
		public string Profession;
		public string SpouseName;
		public string Surname;
		public string Title;
		/// <summary>
		/// Kept as a string, unlike Birthday, so the writers treat it like the other strings (null
		/// or empty tests) instead of a MinValue test.
		/// </summary>
		public string WeddingAnniversary;
		public string YomiCompanyName;
		public string YomiGivenName;
		public string YomiSurname;
		/// < summary >
		/// The version of the contact. The servers changes this value each time that the contact is modified.
		/// < /summary >
		public string ChangeKey => changeKey;
		/// < summary >
		/// The categories associated with the contact.
		/// < /summary >
		public IList < string > Categories => categories;
		/// < summary >
		/// The names of the children associated with the contact.
		/// < /summary >
		public IList < string > Children => children;
		/// < summary >
		/// The time that the server created the contact.
		/// < /summary >
		public DateTime CreatedTime => createdTime;
		/// < summary >
		/// The e-mail addresses for the contact.
		/// < /summary >
		public IList < EmailAddress > EmailAddresses => emailAddresses;
		/// < summary >
		/// The list of instant messaging (IM) addresses for the contact.
		/// < /summary >
		public IList < string > ImAddresses => imaddresses;
		/// < summary >
		/// The time that the server last changed the contact.
		/// < /summary >
		public DateTime LastModifiedTime => lastModifiedTime;
		/// < summary >
		/// The addresses for the contact.
		/// < /summary >
		public IList < PhysicalAddress > PostalAddresses => postalAddresses;
		/// < summary >
		/// The contact's phone numbers.
		/// < /summary >
		public IList < Phone > Phones => phones;
		/// < summary >
		/// The list of personal and business Web sites associated with the contact.
		/// < /summary >
		public IList < Website > Websites => websites;
		/// <summary>
		/// Leaves every string and Flag null, Birthday at MinValue and all lists empty, so
		/// ToCreateJson on a fresh instance returns "{}" until values are set.
		/// </summary>
		public Contact()
		{
		}

		/// <summary>
		/// Maps each JSON key onto a field; list keys are appended to the lists created above,
		/// which start empty because this runs on a new instance. Elements of the object arrays are
		/// cast to JsonObject, so those arrays must hold objects.
		/// </summary>
		internal Contact(JsonObject r)
		{
			Id = r.GetStringValue("id");
			// The entity tag serves as the change key exposed through ChangeKey.
			changeKey = r.GetStringValue("@odata.etag");
			AssistantName = r.GetStringValue("assistantName");
			Birthday = r.GetDateTimeValue("birthday");
			foreach(string item in r.GetStringArrayValues("categories"))
			{
				Categories.Add(item);
			}

			foreach(string item in r.GetStringArrayValues("children"))
			{
				Children.Add(item);
			}

			CompanyName = r.GetStringValue("companyName");
			createdTime = r.GetDateTimeValue("createdDateTime");
			Department = r.GetStringValue("department");
			DisplayName = r.GetStringValue("displayName");
			// Each element becomes its own EmailAddress built from that element's JSON; the same
			// pattern follows for postal addresses, phones and websites.
			foreach(JsonValue item in r.GetArrayValues("emailAddresses"))
			{
				EmailAddress emailAddress = new EmailAddress((JsonObject)item);
				EmailAddresses.Add(emailAddress);
			}

			FileAs = r.GetStringValue("fileAs");
			JsonObject flag = r.GetObjectValue("flag");
			// The follow-up flag is optional, so Flag is only built when the object is present and
			// otherwise keeps its null default.
			if(flag != null)
			{
				Flag = new FollowupFlag(flag);
			}

			Gender = r.GetStringValue("gender");
			Generation = r.GetStringValue("generation");
			GivenName = r.GetStringValue("givenName");
			foreach(string item in r.GetStringArrayValues("imAddresses"))
			{
				ImAddresses.Add(item);
			}

			Initials = r.GetStringValue("initials");
			JobTitle = r.GetStringValue("jobTitle");
			lastModifiedTime = r.GetDateTimeValue("lastModifiedDateTime");
			Manager = r.GetStringValue("manager");
			MiddleName = r.GetStringValue("middleName");
			NickName = r.GetStringValue("nickName");
			OfficeLocation = r.GetStringValue("officeLocation");
			ParentFolderId = r.GetStringValue("parentFolderId");
			PersonalNotes = r.GetStringValue("personalNotes");
			foreach(JsonValue item in r.GetArrayValues("postalAddresses"))
			{
				PhysicalAddress physicalAddress = new PhysicalAddress((JsonObject)item);
				PostalAddresses.Add(physicalAddress);
			}

			foreach(JsonValue item in r.GetArrayValues("phones"))
			{
				Phone phone = new Phone((JsonObject)item);
				Phones.Add(phone);
			}

			foreach(JsonValue item in r.GetArrayValues("websites"))
			{
				Website website = new Website((JsonObject)item);
				Websites.Add(website);
			}

			Profession = r.GetStringValue("profession");
			SpouseName = r.GetStringValue("spouseName");
			Surname = r.GetStringValue("surname");
			Title = r.GetStringValue("title");
			WeddingAnniversary = r.GetStringValue("weddingAnniversary");
			YomiCompanyName = r.GetStringValue("yomiCompanyName");
			YomiGivenName = r.GetStringValue("yomiGivenName");
			YomiSurname = r.GetStringValue("yomiSurname");
		}

		/// <summary>
		/// Omits anything unset: strings that are null or empty, empty lists, a MinValue birthday,
		/// and a flag that is null or NotFlagged. For example, a contact with only GivenName "Ann"
		/// and Surname "Lee" yields "{" plus the givenName and surname fragments, with the trailing
		/// comma trimmed and "}" appended.
		/// </summary>
		public string ToCreateJson()
		{
			string result = "{";
			if(!string.IsNullOrEmpty(AssistantName))
			{
				result += JsonWriter.CreateStringProperty("assistantName", AssistantName);
			}

			// CompareTo > 0 means strictly after MinValue, so the default value never reaches the
			// create JSON.
			if(Birthday.CompareTo(DateTime.MinValue) > 0)
			{
				result += JsonWriter.CreateDateTimeProperty("birthday", Birthday);
			}

			if(Categories.Count > 0)
			{
				result += JsonWriter.CreateStringListProperty("categories", Categories);
			}

			if(Children.Count > 0)
			{
				result += JsonWriter.CreateStringListProperty("children", Children);
			}

			if(!string.IsNullOrEmpty(CompanyName))
			{
				result += JsonWriter.CreateStringProperty("companyName", CompanyName);
			}

			if(!string.IsNullOrEmpty(Department))
			{
				result += JsonWriter.CreateStringProperty("department", Department);
			}

			if(!string.IsNullOrEmpty(DisplayName))
			{
				result += JsonWriter.CreateStringProperty("displayName", DisplayName);
			}

			if(EmailAddresses.Count > 0)
			{
				// Object lists go through CreatableObjectProperty, which receives the whole list;
				// string lists use CreateStringListProperty instead.
				result += JsonWriter.CreatableObjectProperty("emailAddresses", EmailAddresses);
			}

			if(!string.IsNullOrEmpty(FileAs))
			{
				result += JsonWriter.CreateStringProperty("fileAs", FileAs);
			}

			// A flag whose Status is NotFlagged is treated like no flag and is not sent on create.
			if(Flag != null && Flag.Status != FlagStatus.NotFlagged)
			{
				result += JsonWriter.CreatableProperty("flag", Flag);
			}

			if(!string.IsNullOrEmpty(Gender))
			{
				result += JsonWriter.CreateStringProperty("gender", Gender);
			}

			if(!string.IsNullOrEmpty(Generation))
			{
				result += JsonWriter.CreateStringProperty("generation", Generation);
			}

			if(!string.IsNullOrEmpty(GivenName))
			{
				result += JsonWriter.CreateStringProperty("givenName", GivenName);
			}

			if(ImAddresses.Count > 0)
			{
				result += JsonWriter.CreateStringListProperty("imAddresses", ImAddresses);
			}

			if(!string.IsNullOrEmpty(Initials))
			{
				result += JsonWriter.CreateStringProperty("initials", Initials);
			}

			if(!string.IsNullOrEmpty(JobTitle))
			{
				result += JsonWriter.CreateStringProperty("jobTitle", JobTitle);
			}

			if(!string.IsNullOrEmpty(Manager))
			{
				result += JsonWriter.CreateStringProperty("manager", Manager);
			}

			if(!string.IsNullOrEmpty(MiddleName))
			{
				result += JsonWriter.CreateStringProperty("middleName", MiddleName);
			}

			if(!string.IsNullOrEmpty(NickName))
			{
				result += JsonWriter.CreateStringProperty("nickName", NickName);
			}

			if(!string.IsNullOrEmpty(OfficeLocation))
			{
				result += JsonWriter.CreateStringProperty("officeLocation", OfficeLocation);
			}

			if(!string.IsNullOrEmpty(ParentFolderId))
			{
				result += JsonWriter.CreateStringProperty("parentFolderId", ParentFolderId);
			}

			if(!string.IsNullOrEmpty(PersonalNotes))
			{
				result += JsonWriter.CreateStringProperty("personalNotes", PersonalNotes);
			}

			if(PostalAddresses.Count > 0)
			{
				result += JsonWriter.CreatableObjectProperty("postalAddresses", PostalAddresses);
			}

			if(Phones.Count > 0)
			{
				result += JsonWriter.CreatableObjectProperty("phones", Phones);
			}

			if(Websites.Count > 0)
			{
				result += JsonWriter.CreatableObjectProperty("websites", Websites);
			}

			if(!string.IsNullOrEmpty(Profession))
			{
				result += JsonWriter.CreateStringProperty("profession", Profession);
			}

			if(!string.IsNullOrEmpty(SpouseName))
			{
				result += JsonWriter.CreateStringProperty("spouseName", SpouseName);
			}

			if(!string.IsNullOrEmpty(Surname))
			{
				result += JsonWriter.CreateStringProperty("surname", Surname);
			}

			if(!string.IsNullOrEmpty(Title))
			{
				result += JsonWriter.CreateStringProperty("title", Title);
			}

			if(!string.IsNullOrEmpty(WeddingAnniversary))
			{
				result += JsonWriter.CreateStringProperty("weddingAnniversary", WeddingAnniversary);
			}

			if(!string.IsNullOrEmpty(YomiCompanyName))
			{
				result += JsonWriter.CreateStringProperty("yomiCompanyName", YomiCompanyName);
			}

			if(!string.IsNullOrEmpty(YomiGivenName))
			{
				result += JsonWriter.CreateStringProperty("yomiGivenName", YomiGivenName);
			}

			if(!string.IsNullOrEmpty(YomiSurname))
			{
				result += JsonWriter.CreateStringProperty("yomiSurname", YomiSurname);
			}

			// TrimEnd strips every trailing comma, so an empty result "{" becomes "{}" and a
			// filled one loses the separator after its last fragment.
			result = result.TrimEnd(',');
			result += "}";
			return result;
		}

		/// <summary>
		/// Passes null, which the overload turns into an empty list, selecting the mode that writes
		/// every set value.
		/// </summary>
		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// Has two modes chosen by propertyNames. When it is non-empty, exactly the named
		/// properties are written with their current values, even when null or empty, and all
		/// others are skipped. When it is empty, a property is written if its string is non-null
		/// (empty strings included, unlike ToCreateJson), its list is non-empty, Birthday is after
		/// MinValue, or Flag is non-null. Names are matched with List.Contains, so they must equal
		/// the JSON key spelling exactly, such as "givenName"; unknown names are ignored. For
		/// example, {"jobTitle"} with JobTitle null writes only the jobTitle fragment, carrying
		/// null.
		/// </summary>
		public string ToUpdateJson(IList < string > propertyNames)
		{
			// Normalises null to an empty list so every Contains and Count check below can run
			// without a null test.
			if(propertyNames == null)
			{
				propertyNames = new List < string >();
			}

			string result = "{";
			// The test here is != null rather than IsNullOrEmpty, so an empty AssistantName is
			// sent in update mode but dropped on create; the same holds for every string property
			// below.
			if(propertyNames.Contains("assistantName") || (propertyNames.Count == 0 && AssistantName != null))
			{
				result += JsonWriter.UpdateStringProperty("assistantName", AssistantName);
			}

			// When "birthday" is named, the value is written even if it is still MinValue; the
			// MinValue test only applies when no names are given.
			if(propertyNames.Contains("birthday") || (propertyNames.Count == 0 && Birthday.CompareTo(DateTime.MinValue) > 0))
			{
				result += JsonWriter.UpdateDateTimeProperty("birthday", Birthday);
			}

			if(propertyNames.Contains("categories") || (propertyNames.Count == 0 && Categories.Count > 0))
			{
				result += JsonWriter.UpdateStringListProperty("categories", Categories);
			}

			if(propertyNames.Contains("children") || (propertyNames.Count == 0 && Children.Count > 0))
			{
				result += JsonWriter.UpdateStringListProperty("children", Children);
			}

			if(propertyNames.Contains("companyName") || (propertyNames.Count == 0 && CompanyName != null))
			{
				result += JsonWriter.UpdateStringProperty("companyName", CompanyName);
			}

			if(propertyNames.Contains("department") || (propertyNames.Count == 0 && Department != null))
			{
				result += JsonWriter.UpdateStringProperty("department", Department);
			}

			if(propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
			{
				result += JsonWriter.UpdateStringProperty("displayName", DisplayName);
			}

			// Naming a list property writes the whole list, including an empty one; without names
			// an empty list is skipped.
			if(propertyNames.Contains("emailAddresses") || (propertyNames.Count == 0 && EmailAddresses.Count > 0))
			{
				result += JsonWriter.UpdatableObjectProperty("emailAddresses", EmailAddresses);
			}

			if(propertyNames.Contains("fileAs") || (propertyNames.Count == 0 && FileAs != null))
			{
				result += JsonWriter.UpdateStringProperty("fileAs", FileAs);
			}

			// Unlike ToCreateJson, Status is not checked, so a NotFlagged flag is still sent
			// whenever Flag is non-null or "flag" is named.
			if(propertyNames.Contains("flag") || (propertyNames.Count == 0 && Flag != null))
			{
				result += JsonWriter.UpdatableProperty("flag", Flag);
			}

			if(propertyNames.Contains("gender") || (propertyNames.Count == 0 && Gender != null))
			{
				result += JsonWriter.UpdateStringProperty("gender", Gender);
			}

			if(propertyNames.Contains("generation") || (propertyNames.Count == 0 && Generation != null))
			{
				result += JsonWriter.UpdateStringProperty("generation", Generation);
			}

			if(propertyNames.Contains("givenName") || (propertyNames.Count == 0 && GivenName != null))
			{
				result += JsonWriter.UpdateStringProperty("givenName", GivenName);
			}

			if(propertyNames.Contains("imAddresses") || (propertyNames.Count == 0 && ImAddresses.Count > 0))
			{
				result += JsonWriter.UpdateStringListProperty("imAddresses", ImAddresses);
			}

			if(propertyNames.Contains("initials") || (propertyNames.Count == 0 && Initials != null))
			{
				result += JsonWriter.UpdateStringProperty("initials", Initials);
			}

			if(propertyNames.Contains("jobTitle") || (propertyNames.Count == 0 && JobTitle != null))
			{
				result += JsonWriter.UpdateStringProperty("jobTitle", JobTitle);
			}

			if(propertyNames.Contains("manager") || (propertyNames.Count == 0 && Manager != null))
			{
				result += JsonWriter.UpdateStringProperty("manager", Manager);
			}

			if(propertyNames.Contains("middleName") || (propertyNames.Count == 0 && MiddleName != null))
			{
				result += JsonWriter.UpdateStringProperty("middleName", MiddleName);
			}

			if(propertyNames.Contains("nickName") || (propertyNames.Count == 0 && NickName != null))
			{
				result += JsonWriter.UpdateStringProperty("nickName", NickName);
			}

			if(propertyNames.Contains("officeLocation") || (propertyNames.Count == 0 && OfficeLocation != null))
			{
				result += JsonWriter.UpdateStringProperty("officeLocation", OfficeLocation);
			}

			if(propertyNames.Contains("parentFolderId") || (propertyNames.Count == 0 && ParentFolderId != null))
			{
				result += JsonWriter.UpdateStringProperty("parentFolderId", ParentFolderId);
			}

			if(propertyNames.Contains("personalNotes") || (propertyNames.Count == 0 && PersonalNotes != null))
			{
				result += JsonWriter.UpdateStringProperty("personalNotes", PersonalNotes);
			}

			if(propertyNames.Contains("postalAddresses") || (propertyNames.Count == 0 && PostalAddresses.Count > 0))
			{
				result += JsonWriter.UpdatableObjectProperty("postalAddresses", PostalAddresses);
			}

			if(propertyNames.Contains("phones") || (propertyNames.Count == 0 && Phones.Count > 0))
			{
				result += JsonWriter.UpdatableObjectProperty("phones", Phones);
			}

			if(propertyNames.Contains("websites") || (propertyNames.Count == 0 && Websites.Count > 0))
			{
				result += JsonWriter.UpdatableObjectProperty("websites", Websites);
			}

			if(propertyNames.Contains("profession") || (propertyNames.Count == 0 && Profession != null))
			{
				result += JsonWriter.UpdateStringProperty("profession", Profession);
			}

			if(propertyNames.Contains("spouseName") || (propertyNames.Count == 0 && SpouseName != null))
			{
				result += JsonWriter.UpdateStringProperty("spouseName", SpouseName);
			}

			if(propertyNames.Contains("surname") || (propertyNames.Count == 0 && Surname != null))
			{
				result += JsonWriter.UpdateStringProperty("surname", Surname);
			}

			if(propertyNames.Contains("title") || (propertyNames.Count == 0 && Title != null))
			{
				result += JsonWriter.UpdateStringProperty("title", Title);
			}

			if(propertyNames.Contains("weddingAnniversary") || (propertyNames.Count == 0 && WeddingAnniversary != null))
			{
				result += JsonWriter.UpdateStringProperty("weddingAnniversary", WeddingAnniversary);
			}

			if(propertyNames.Contains("yomiCompanyName") || (propertyNames.Count == 0 && YomiCompanyName != null))
			{
				result += JsonWriter.UpdateStringProperty("yomiCompanyName", YomiCompanyName);
			}

			if(propertyNames.Contains("yomiGivenName") || (propertyNames.Count == 0 && YomiGivenName != null))
			{
				result += JsonWriter.UpdateStringProperty("yomiGivenName", YomiGivenName);
			}

			if(propertyNames.Contains("yomiSurname") || (propertyNames.Count == 0 && YomiSurname != null))
			{
				result += JsonWriter.UpdateStringProperty("yomiSurname", YomiSurname);
			}

			// Same closing as ToCreateJson: trailing commas are stripped before the brace, so a
			// call with nothing to write returns "{}".
			result = result.TrimEnd(',');
			result += "}";
			return result;
		}

		/// <summary>
		/// Returns DisplayName as is, so the result is null when no display name was set or read.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}

	}

}
