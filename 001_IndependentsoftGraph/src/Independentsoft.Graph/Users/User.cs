/*
 * Models a directory user that is read from JSON and written back as JSON text. An internal
 * constructor fills the object from a parsed JsonObject. ToCreateJson builds a creation body and
 * the ToUpdateJson overloads build a partial-update body. Values that only come back from the
 * service, such as creation time, sync data and the primary mail address, live in readonly fields
 * that only that constructor assigns, and getter-only properties expose them. Collections are
 * readonly lists created empty with each instance, so callers fill them through their properties.
 * Both serializers treat None, null, an empty list or DateTime.MinValue as unset and leave such
 * values out, except where ToUpdateJson is given explicit property names.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Users
{
	/// <summary>
	/// Implements ICreatable through ToCreateJson and IUpdatable through the two ToUpdateJson
	/// overloads; the inherited Id is read by the JSON constructor but neither serializer writes
	/// it.
	/// </summary>
	public class User : DirectoryObject, ICreatable, IUpdatable
	{
		public string AboutMe;
		public bool AccountEnabled;
		/// <summary>
		/// None marks the age group as unset: the constructor replaces it only when the JSON has an
		/// ageGroup string, and both serializers skip None in their default paths.
		/// </summary>
		public AgeGroup AgeGroup = Users.AgeGroup.None;
		/// <summary>
		/// Each backing list is created once per instance and never reassigned; its property
		/// returns this same instance, so items added through the property are what the serializers
		/// later read.
		/// </summary>
		private readonly IList<string> businessPhones = new List<string>();
		private readonly IList<AssignedLicense> assignedLicenses = new List<AssignedLicense>();
		private readonly IList<AssignedPlan> assignedPlans = new List<AssignedPlan>();
		public DateTime Birthday;
		public string City;
		public ConsentProvidedForMinor ConsentProvidedForMinor = Users.ConsentProvidedForMinor.None;
		public string Country;
		/// <summary>
		/// This and the other readonly scalars are assigned only in the JsonObject constructor, so
		/// on a User built with the public constructor they keep their defaults: null, false or
		/// DateTime.MinValue.
		/// </summary>
		private readonly string companyName;
		private readonly DateTime createdTime;
		private readonly DateTime deletedTime;
		public string Department;
		public string DisplayName;
		public string EmployeeId;
		public ExternalUserState ExternalUserState = Users.ExternalUserState.None;
		private readonly DateTime externalUserStateChangeTime;
		public string FaxNumber;
		public string GivenName;
		private readonly IList<string> imAddresses = new List<string>();
		public bool IsResourceAccount;
		public DateTime HireDate;
		public string JobTitle;
		private readonly IList<string> interests = new List<string>();
		/// <summary>
		/// Starts at None and changes only when the JSON carries legalAgeGroupClassification; no
		/// serializer writes it.
		/// </summary>
		private readonly LegalAgeGroupClassification legalAgeGroupClassification = Users.LegalAgeGroupClassification.None;
		private readonly IList<LicenseAssignmentState> licenseAssignmentStates = new List<LicenseAssignmentState>();
		/// <summary>
		/// Filled from the JSON key mail and never written back by either serializer.
		/// </summary>
		private readonly string emailAddress;
		public MailboxSettings MailboxSettings;
		public string MailNickname;
		public string MobilePhone;
		public string MySite;
		public string OfficeLocation;
		private readonly string onPremisesDistinguishedName;

		private readonly string onPremisesDomainName;
		public OnPremisesExtensionAttributes OnPremisesExtensionAttributes;
		public string OnPremisesImmutableId;
		private readonly DateTime onPremisesLastSyncTime;
		private readonly IList<OnPremisesProvisioningError> onPremisesProvisioningErrors = new List<OnPremisesProvisioningError>();
		private readonly string onPremisesSamAccountName;
		private readonly string onPremisesSecurityIdentifier;
		private readonly bool onPremisesSyncEnabled;
		private readonly string onPremisesUserPrincipalName;
		/// <summary>
		/// Read from and written to the JSON key otherMails.
		/// </summary>
		private readonly IList<string> otherEmailAddresses = new List<string>();
		public string PasswordPolicies;
		private readonly IList<string> pastProjects = new List<string>();
		public PasswordProfile PasswordProfile;
		private readonly IList<ProvisionedPlan> provisionedPlans = new List<ProvisionedPlan>();
		public string PostalCode;
		public string PreferredDataLocation;
		public string PreferredLanguage;
		public string PreferredName;
		private readonly IList<string> proxyAddresses = new List<string>();
		private readonly DateTime refreshTokensValidFromTime;
		private readonly IList<string> responsibilities = new List<string>();
		private readonly IList<string> schools = new List<string>();
		public bool ShowInAddressList;
		private readonly IList<string> skills = new List<string>();
		private readonly IList<SignInActivity> signInActivity = new List<SignInActivity>();
		public string State;
		public string StreetAddress;
		public string Surname;
		public string UsageLocation;
		/// <summary>
		/// Read and written under the JSON key userPrincipalName.
		/// </summary>
		public string PrincipalName;
		/// <summary>
		/// Read and written under the JSON key userType.
		/// </summary>
		public string Type;

		/// <summary>
		/// Leaves every field at its initializer or type default, so a fresh instance serializes
		/// through ToCreateJson to {} until something is set.
		/// </summary>
		public User()
		{
		}

		/// <summary>
		/// Copies each known key from the parsed object into its field. The readonly fields can
		/// only be set here. Lists are appended to on a fresh instance, so each ends up holding the
		/// array's elements in source order.
		/// </summary>
		internal User(JsonObject jsonObject)
		{
			// Sets the inherited Id; neither serializer below writes it back.
			Id = jsonObject.GetStringValue("id");
			AboutMe = jsonObject.GetStringValue("aboutMe");
			AccountEnabled = jsonObject.GetBooleanValue("accountEnabled");
			// Enum keys are read as strings first and mapped only when non-null, so a missing key
			// leaves the None default in place instead of passing null to GraphEnumMapping.
			string ageGroupString = jsonObject.GetStringValue("ageGroup");

			if (ageGroupString != null)
			{
				AgeGroup = GraphEnumMapping.ToAgeGroup(ageGroupString);
			}

			// String arrays are copied item by item into the property's list, keeping their order.
			foreach (string item in jsonObject.GetStringArrayValues("businessPhones"))
			{
				BusinessPhones.Add(item);
			}

			foreach (JsonValue value in jsonObject.GetArrayValues("assignedLicenses"))
			{
				// Each element of an object array is cast to JsonObject and passed to the element
				// type's own JSON constructor, so these arrays are expected to hold objects.
				AssignedLicense item = new((JsonObject)value);
				AssignedLicenses.Add(item);
			}

			foreach (JsonValue value in jsonObject.GetArrayValues("assignedPlans"))
			{
				AssignedPlan item = new((JsonObject)value);
				AssignedPlans.Add(item);
			}

			Birthday = jsonObject.GetDateTimeValue("birthday");
			City = jsonObject.GetStringValue("city");
			companyName = jsonObject.GetStringValue("companyName");

			string consentProvidedForMinorString = jsonObject.GetStringValue("consentProvidedForMinor");

			if (consentProvidedForMinorString != null)
			{
				ConsentProvidedForMinor = GraphEnumMapping.ToConsentProvidedForMinor(consentProvidedForMinorString);
			}

			Country = jsonObject.GetStringValue("country");
			// The createdDateTime and deletedDateTime keys feed the readonly createdTime and
			// deletedTime fields.
			createdTime = jsonObject.GetDateTimeValue("createdDateTime");
			deletedTime = jsonObject.GetDateTimeValue("deletedDateTime");
			Department = jsonObject.GetStringValue("department");
			DisplayName = jsonObject.GetStringValue("displayName");
			EmployeeId = jsonObject.GetStringValue("employeeId");

			string externalUserStateString = jsonObject.GetStringValue("externalUserState");

			if (externalUserStateString != null)
			{
				ExternalUserState = GraphEnumMapping.ToExternalUserState(externalUserStateString);
			}

			externalUserStateChangeTime = jsonObject.GetDateTimeValue("externalUserStateChangeDateTime");
			FaxNumber = jsonObject.GetStringValue("faxNumber");
			GivenName = jsonObject.GetStringValue("givenName");

			foreach (string item in jsonObject.GetStringArrayValues("imAddresses"))
			{
				ImAddresses.Add(item);
			}

			HireDate = jsonObject.GetDateTimeValue("hireDate");

			foreach (string item in jsonObject.GetStringArrayValues("interests"))
			{
				Interests.Add(item);
			}

			IsResourceAccount = jsonObject.GetBooleanValue("isResourceAccount");
			JobTitle = jsonObject.GetStringValue("jobTitle");
			string legalAgeGroupString = jsonObject.GetStringValue("legalAgeGroupClassification");

			if (legalAgeGroupString != null)
			{
				legalAgeGroupClassification = GraphEnumMapping.ToLegalAgeGroupClassification(legalAgeGroupString);
			}

			foreach (JsonValue value in jsonObject.GetArrayValues("licenseAssignmentStates"))
			{
				LicenseAssignmentState item = new((JsonObject)value);
				LicenseAssignmentStates.Add(item);
			}

			emailAddress = jsonObject.GetStringValue("mail");

			// A nested object is wrapped only when GetObjectValue returns non-null; otherwise
			// MailboxSettings stays null, and ToUpdateJson's default mode then skips it.
			JsonObject mailboxSettingsObject = jsonObject.GetObjectValue("mailboxSettings");

			if (mailboxSettingsObject != null)
			{
				MailboxSettings = new MailboxSettings(mailboxSettingsObject);
			}

			MailNickname = jsonObject.GetStringValue("mailNickname");
			MobilePhone = jsonObject.GetStringValue("mobilePhone");
			MySite = jsonObject.GetStringValue("mySite");
			OfficeLocation = jsonObject.GetStringValue("officeLocation");
			onPremisesDistinguishedName = jsonObject.GetStringValue("onPremisesDistinguishedName");
			onPremisesDomainName = jsonObject.GetStringValue("onPremisesDomainName");

			JsonObject onPremisesExtensionAttributesObject = jsonObject.GetObjectValue("onPremisesExtensionAttributes");

			if (onPremisesExtensionAttributesObject != null)
			{
				OnPremisesExtensionAttributes = new OnPremisesExtensionAttributes(onPremisesExtensionAttributesObject);
			}

			OnPremisesImmutableId = jsonObject.GetStringValue("onPremisesImmutableId");
			onPremisesLastSyncTime = jsonObject.GetDateTimeValue("onPremisesLastSyncDateTime");

			foreach (JsonValue value in jsonObject.GetArrayValues("onPremisesProvisioningErrors"))
			{
				OnPremisesProvisioningError item = new((JsonObject)value);
				OnPremisesProvisioningErrors.Add(item);
			}

			onPremisesSamAccountName = jsonObject.GetStringValue("onPremisesSamAccountName");
			onPremisesSecurityIdentifier = jsonObject.GetStringValue("onPremisesSecurityIdentifier");
			onPremisesSyncEnabled = jsonObject.GetBooleanValue("onPremisesSyncEnabled");
			onPremisesUserPrincipalName = jsonObject.GetStringValue("onPremisesUserPrincipalName");

			foreach (string item in jsonObject.GetStringArrayValues("otherMails"))
			{
				OtherEmailAddresses.Add(item);
			}

			PasswordPolicies = jsonObject.GetStringValue("passwordPolicies");
			JsonObject passwordProfileObject = jsonObject.GetObjectValue("passwordProfile");

			if (passwordProfileObject != null)
			{
				PasswordProfile = new PasswordProfile(passwordProfileObject);
			}

			foreach (string item in jsonObject.GetStringArrayValues("pastProjects"))
			{
				PastProjects.Add(item);
			}

			PostalCode = jsonObject.GetStringValue("postalCode");
			PreferredDataLocation = jsonObject.GetStringValue("preferredDataLocation");
			PreferredLanguage = jsonObject.GetStringValue("preferredLanguage");
			PreferredName = jsonObject.GetStringValue("preferredName");

			foreach (JsonValue value in jsonObject.GetArrayValues("provisionedPlans"))
			{
				ProvisionedPlan item = new((JsonObject)value);
				ProvisionedPlans.Add(item);
			}

			foreach (string item in jsonObject.GetStringArrayValues("proxyAddresses"))
			{
				ProxyAddresses.Add(item);
			}

			refreshTokensValidFromTime = jsonObject.GetDateTimeValue("refreshTokensValidFromDateTime");

			foreach (string item in jsonObject.GetStringArrayValues("responsibilities"))
			{
				Responsibilities.Add(item);
			}

			foreach (string item in jsonObject.GetStringArrayValues("schools"))
			{
				Schools.Add(item);
			}

			ShowInAddressList = jsonObject.GetBooleanValue("showInAddressList");

			foreach (string item in jsonObject.GetStringArrayValues("skills"))
			{
				Skills.Add(item);
			}

			// The signInActivity key is read as an array of objects, each becoming one
			// SignInActivity entry.
			foreach (JsonValue value in jsonObject.GetArrayValues("signInActivity"))
			{
				SignInActivity item = new((JsonObject)value);
				SignInActivity.Add(item);
			}

			State = jsonObject.GetStringValue("state");
			StreetAddress = jsonObject.GetStringValue("streetAddress");
			Surname = jsonObject.GetStringValue("surname");
			UsageLocation = jsonObject.GetStringValue("usageLocation");
			PrincipalName = jsonObject.GetStringValue("userPrincipalName");
			Type = jsonObject.GetStringValue("userType");
		}

		/// <summary>
		/// Returns DisplayName, which is null when the JSON had no displayName or the field was
		/// never set.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}

		/// <summary>
		/// Appends one property fragment for each set value, in a fixed order. Strings are skipped
		/// when null or empty, booleans when false, enums when None, lists when empty and nested
		/// objects when null. Birthday, HireDate, MySite, PreferredName, MailboxSettings,
		/// ExternalUserState, ImAddresses, Interests, PastProjects, Responsibilities, Schools and
		/// Skills are not written here. For example, a non-empty DisplayName plus AccountEnabled =
		/// true, with everything else at default, yields a body holding only accountEnabled and
		/// displayName.
		/// </summary>
		public string ToCreateJson()
		{
			string json = "{";

			if (!string.IsNullOrEmpty(AboutMe))
			{
				json += JsonWriter.CreateStringProperty("aboutMe", AboutMe);
			}

			// A false value is never written here. ToUpdateJson, by contrast, writes
			// accountEnabled whenever no property names are given.
			if (AccountEnabled != false)
			{
				json += JsonWriter.CreateBoolProperty("accountEnabled", AccountEnabled);
			}

			if (AgeGroup != Users.AgeGroup.None)
			{
				json += JsonWriter.CreateStringProperty("ageGroup", GraphEnumMapping.ToString(AgeGroup));
			}

			if (BusinessPhones.Count > 0)
			{
				json += JsonWriter.CreateStringListProperty("businessPhones", BusinessPhones);
			}

			if (AssignedLicenses.Count > 0)
			{
				// The whole license list goes through CreatableObjectProperty; the update path
				// uses UpdatableObjectProperty instead.
				json += JsonWriter.CreatableObjectProperty("assignedLicenses", AssignedLicenses);
			}

			// Unlike ToUpdateJson, an empty string counts as unset here. City = "" is left out of
			// this body, but ToUpdateJson with no names writes it, because that method skips only
			// null.
			if (!string.IsNullOrEmpty(City))
			{
				json += JsonWriter.CreateStringProperty("city", City);
			}

			if (ConsentProvidedForMinor != Users.ConsentProvidedForMinor.None)
			{
				json += JsonWriter.CreateStringProperty("consentProvidedForMinor", GraphEnumMapping.ToString(ConsentProvidedForMinor));
			}

			if (!string.IsNullOrEmpty(Country))
			{
				json += JsonWriter.CreateStringProperty("country", Country);
			}

			if (!string.IsNullOrEmpty(Department))
			{
				json += JsonWriter.CreateStringProperty("department", Department);
			}

			if (!string.IsNullOrEmpty(DisplayName))
			{
				json += JsonWriter.CreateStringProperty("displayName", DisplayName);
			}

			if (!string.IsNullOrEmpty(EmployeeId))
			{
				json += JsonWriter.CreateStringProperty("employeeId", EmployeeId);
			}

			if (!string.IsNullOrEmpty(FaxNumber))
			{
				json += JsonWriter.CreateStringProperty("faxNumber", FaxNumber);
			}

			if (!string.IsNullOrEmpty(GivenName))
			{
				json += JsonWriter.CreateStringProperty("givenName", GivenName);
			}

			if (IsResourceAccount != false)
			{
				json += JsonWriter.CreateBoolProperty("isResourceAccount", IsResourceAccount);
			}

			if (!string.IsNullOrEmpty(JobTitle))
			{
				json += JsonWriter.CreateStringProperty("jobTitle", JobTitle);
			}

			if (!string.IsNullOrEmpty(MailNickname))
			{
				json += JsonWriter.CreateStringProperty("mailNickname", MailNickname);
			}

			if (!string.IsNullOrEmpty(MobilePhone))
			{
				json += JsonWriter.CreateStringProperty("mobilePhone", MobilePhone);
			}

			if (!string.IsNullOrEmpty(OfficeLocation))
			{
				json += JsonWriter.CreateStringProperty("officeLocation", OfficeLocation);
			}

			// Nested objects go through CreatableProperty only when non-null.
			if (OnPremisesExtensionAttributes != null)
			{
				json += JsonWriter.CreatableProperty("onPremisesExtensionAttributes", OnPremisesExtensionAttributes);
			}

			if (OtherEmailAddresses.Count > 0)
			{
				json += JsonWriter.CreateStringListProperty("otherMails", OtherEmailAddresses);
			}

			if (!string.IsNullOrEmpty(PasswordPolicies))
			{
				json += JsonWriter.CreateStringProperty("passwordPolicies", PasswordPolicies);
			}

			if (PasswordProfile != null)
			{
				json += JsonWriter.CreatableProperty("passwordProfile", PasswordProfile);
			}

			if (!string.IsNullOrEmpty(PostalCode))
			{
				json += JsonWriter.CreateStringProperty("postalCode", PostalCode);
			}

			if (!string.IsNullOrEmpty(PreferredDataLocation))
			{
				json += JsonWriter.CreateStringProperty("preferredDataLocation", PreferredDataLocation);
			}

			if (!string.IsNullOrEmpty(PreferredLanguage))
			{
				json += JsonWriter.CreateStringProperty("preferredLanguage", PreferredLanguage);
			}

			if (ProxyAddresses.Count > 0)
			{
				json += JsonWriter.CreateStringListProperty("proxyAddresses", ProxyAddresses);
			}

			if (ShowInAddressList != false)
			{
				json += JsonWriter.CreateBoolProperty("showInAddressList", ShowInAddressList);
			}

			if (!string.IsNullOrEmpty(State))
			{
				json += JsonWriter.CreateStringProperty("state", State);
			}

			if (!string.IsNullOrEmpty(StreetAddress))
			{
				json += JsonWriter.CreateStringProperty("streetAddress", StreetAddress);
			}

			if (!string.IsNullOrEmpty(Surname))
			{
				json += JsonWriter.CreateStringProperty("surname", Surname);
			}

			if (!string.IsNullOrEmpty(UsageLocation))
			{
				json += JsonWriter.CreateStringProperty("usageLocation", UsageLocation);
			}

			if (!string.IsNullOrEmpty(PrincipalName))
			{
				json += JsonWriter.CreateStringProperty("userPrincipalName", PrincipalName);
			}

			if (!string.IsNullOrEmpty(Type))
			{
				json += JsonWriter.CreateStringProperty("userType", Type);
			}

			// TrimEnd removes any trailing commas before the closing brace is added. When nothing
			// was appended the text is just {, so the result is {}.
			json = json.TrimEnd(',');
			json += "}";

			return json;
		}

		/// <summary>
		/// Passes null, which the overload below turns into an empty list, so this form uses the
		/// default rule.
		/// </summary>
		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// With a null or empty list, writes each property handled below whose value is set, and
		/// always writes accountEnabled and isResourceAccount. With a non-empty list, writes only
		/// the named properties and writes them even when null, empty or default. Names are the
		/// JSON keys, and output order follows the code, not the list. A name with no branch below,
		/// such as mail or assignedPlans, is ignored, so a list holding only such names yields {}.
		/// </summary>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}

			string json = "{";

			// && binds tighter than ||, so this reads as: named explicitly, or no names given and
			// AboutMe not null. With ["aboutMe"] and AboutMe null, the property is still written.
			if (propertyNames.Contains("aboutMe") || propertyNames.Count == 0 && AboutMe != null)
			{
				json += JsonWriter.UpdateStringProperty("aboutMe", AboutMe);
			}

			// There is no value test here, so in default mode accountEnabled is always sent, false
			// included.
			if (propertyNames.Contains("accountEnabled") || propertyNames.Count == 0)
			{
				json += JsonWriter.UpdateBoolProperty("accountEnabled", AccountEnabled);
			}

			if (propertyNames.Contains("ageGroup") || propertyNames.Count == 0 && AgeGroup != Users.AgeGroup.None)
			{
				json += JsonWriter.UpdateStringProperty("ageGroup", GraphEnumMapping.ToString(AgeGroup));
			}

            if (propertyNames.Contains("businessPhones") || propertyNames.Count == 0 && BusinessPhones.Count > 0)
			{
				json += JsonWriter.UpdateStringListProperty("businessPhones", BusinessPhones);
			}

			if (propertyNames.Contains("assignedLicenses") || propertyNames.Count == 0 && AssignedLicenses.Count > 0)
			{
				json += JsonWriter.UpdatableObjectProperty("assignedLicenses", AssignedLicenses);
			}

            // An unassigned DateTime equals DateTime.MinValue, so an unset birthday is skipped in
            // default mode; naming "birthday" writes even MinValue.
            if (propertyNames.Contains("birthday") || propertyNames.Count == 0 && Birthday > DateTime.MinValue)
			{
				json += JsonWriter.UpdateDateTimeProperty("birthday", Birthday);
			}

			if (propertyNames.Contains("consentProvidedForMinor") || propertyNames.Count == 0 && ConsentProvidedForMinor != Users.ConsentProvidedForMinor.None)
			{
				json += JsonWriter.UpdateStringProperty("consentProvidedForMinor", GraphEnumMapping.ToString(ConsentProvidedForMinor));
			}

			if (propertyNames.Contains("city") || propertyNames.Count == 0 && City != null)
			{
				json += JsonWriter.UpdateStringProperty("city", City);
			}

			if (propertyNames.Contains("country") || propertyNames.Count == 0 && Country != null)
			{
				json += JsonWriter.UpdateStringProperty("country", Country);
			}

			if (propertyNames.Contains("department") || propertyNames.Count == 0 && Department != null)
			{
				json += JsonWriter.UpdateStringProperty("department", Department);
			}

			if (propertyNames.Contains("displayName") || propertyNames.Count == 0 && DisplayName != null)
			{
				json += JsonWriter.UpdateStringProperty("displayName", DisplayName);
			}

			if (propertyNames.Contains("employeeId") || propertyNames.Count == 0 && EmployeeId != null)
			{
				json += JsonWriter.UpdateStringProperty("employeeId", EmployeeId);
			}

			// ExternalUserState is sent only by this method, never by ToCreateJson.
			if (propertyNames.Contains("externalUserState") || propertyNames.Count == 0 && ExternalUserState != Users.ExternalUserState.None)
			{
				json += JsonWriter.UpdateStringProperty("externalUserState", GraphEnumMapping.ToString(ExternalUserState));
			}

			if (propertyNames.Contains("faxNumber") || propertyNames.Count == 0 && FaxNumber != null)
			{
				json += JsonWriter.UpdateStringProperty("faxNumber", FaxNumber);
			}

			if (propertyNames.Contains("givenName") || propertyNames.Count == 0 && GivenName != null)
			{
				json += JsonWriter.UpdateStringProperty("givenName", GivenName);
			}

			// Like accountEnabled, this is written in default mode whatever its value.
			if (propertyNames.Contains("isResourceAccount") || propertyNames.Count == 0)
			{
				json += JsonWriter.UpdateBoolProperty("isResourceAccount", IsResourceAccount);
			}

            // HireDate follows the same MinValue rule as Birthday.
            if (propertyNames.Contains("hireDate") || propertyNames.Count == 0 && HireDate > DateTime.MinValue)
			{
				json += JsonWriter.UpdateDateTimeProperty("hireDate", HireDate);
			}

			if (propertyNames.Contains("interests") || propertyNames.Count == 0 && Interests.Count > 0)
			{
				json += JsonWriter.UpdateStringListProperty("interests", Interests);
			}

			if (propertyNames.Contains("jobTitle") || propertyNames.Count == 0 && JobTitle != null)
			{
				json += JsonWriter.UpdateStringProperty("jobTitle", JobTitle);
			}

			// MailboxSettings is sent only by this method, through UpdatableProperty, when
			// non-null or explicitly named.
			if (propertyNames.Contains("mailboxSettings") || propertyNames.Count == 0 && MailboxSettings != null)
			{
				json += JsonWriter.UpdatableProperty("mailboxSettings", MailboxSettings);
			}

			if (propertyNames.Contains("mailNickname") || propertyNames.Count == 0 && MailNickname != null)
			{
				json += JsonWriter.UpdateStringProperty("mailNickname", MailNickname);
			}

			if (propertyNames.Contains("mobilePhone") || propertyNames.Count == 0 && MobilePhone != null)
			{
				json += JsonWriter.UpdateStringProperty("mobilePhone", MobilePhone);
			}

			// MySite and PreferredName below are written only by this method.
			if (propertyNames.Contains("mySite") || propertyNames.Count == 0 && MySite != null)
			{
				json += JsonWriter.UpdateStringProperty("mySite", MySite);
			}

			if (propertyNames.Contains("officeLocation") || propertyNames.Count == 0 && OfficeLocation != null)
			{
				json += JsonWriter.UpdateStringProperty("officeLocation", OfficeLocation);
			}

			if (propertyNames.Contains("onPremisesExtensionAttributes") || propertyNames.Count == 0 && OnPremisesExtensionAttributes != null)
			{
				json += JsonWriter.UpdatableProperty("onPremisesExtensionAttributes", OnPremisesExtensionAttributes);
			}

			// The list goes out under otherMails, so a caller naming it must use that key rather
			// than OtherEmailAddresses.
			if (propertyNames.Contains("otherMails") || propertyNames.Count == 0 && OtherEmailAddresses.Count > 0)
			{
				json += JsonWriter.UpdateStringListProperty("otherMails", OtherEmailAddresses);
			}

			if (propertyNames.Contains("passwordPolicies") || propertyNames.Count == 0 && PasswordPolicies != null)
			{
				json += JsonWriter.UpdateStringProperty("passwordPolicies", PasswordPolicies);
			}

			if (propertyNames.Contains("passwordProfile") || propertyNames.Count == 0 && PasswordProfile != null)
			{
				json += JsonWriter.UpdatableProperty("passwordProfile", PasswordProfile);
			}

			if (propertyNames.Contains("pastProjects") || propertyNames.Count == 0 && PastProjects.Count > 0)
			{
				json += JsonWriter.UpdateStringListProperty("pastProjects", PastProjects);
			}

			if (propertyNames.Contains("postalCode") || propertyNames.Count == 0 && PostalCode != null)
			{
				json += JsonWriter.UpdateStringProperty("postalCode", PostalCode);
			}

			if (propertyNames.Contains("preferredDataLocation") || propertyNames.Count == 0 && PreferredDataLocation != null)
			{
				json += JsonWriter.UpdateStringProperty("preferredDataLocation", PreferredDataLocation);
			}

			if (propertyNames.Contains("preferredLanguage") || propertyNames.Count == 0 && PreferredLanguage != null)
			{
				json += JsonWriter.UpdateStringProperty("preferredLanguage", PreferredLanguage);
			}

			if (propertyNames.Contains("preferredName") || propertyNames.Count == 0 && PreferredName != null)
			{
				json += JsonWriter.UpdateStringProperty("preferredName", PreferredName);
			}

			if (propertyNames.Contains("responsibilities") || propertyNames.Count == 0 && Responsibilities.Count > 0)
			{
				json += JsonWriter.UpdateStringListProperty("responsibilities", Responsibilities);
			}

			if (propertyNames.Contains("schools") || propertyNames.Count == 0 && Schools.Count > 0)
			{
				json += JsonWriter.UpdateStringListProperty("schools", Schools);
			}

			// Unlike the other two booleans, showInAddressList is written in default mode only
			// when true; to send false the caller must name it.
			if (propertyNames.Contains("showInAddressList") || propertyNames.Count == 0 && ShowInAddressList)
			{
				json += JsonWriter.UpdateBoolProperty("showInAddressList", ShowInAddressList);
			}

			if (propertyNames.Contains("skills") || propertyNames.Count == 0 && Skills.Count > 0)
			{
				json += JsonWriter.UpdateStringListProperty("skills", Skills);
			}

			if (propertyNames.Contains("state") || propertyNames.Count == 0 && State != null)
			{
				json += JsonWriter.UpdateStringProperty("state", State);
			}

			if (propertyNames.Contains("streetAddress") || propertyNames.Count == 0 && StreetAddress != null)
			{
				json += JsonWriter.UpdateStringProperty("streetAddress", StreetAddress);
			}

			if (propertyNames.Contains("surname") || propertyNames.Count == 0 && Surname != null)
			{
				json += JsonWriter.UpdateStringProperty("surname", Surname);
			}

			if (propertyNames.Contains("usageLocation") || propertyNames.Count == 0 && UsageLocation != null)
			{
				json += JsonWriter.UpdateStringProperty("usageLocation", UsageLocation);
			}

			// The caller names this userPrincipalName, matching the JSON key, not PrincipalName.
			if (propertyNames.Contains("userPrincipalName") || propertyNames.Count == 0 && PrincipalName != null)
			{
				json += JsonWriter.UpdateStringProperty("userPrincipalName", PrincipalName);
			}

			if (propertyNames.Contains("userType") || propertyNames.Count == 0 && Type != null)
			{
				json += JsonWriter.UpdateStringProperty("userType", Type);
			}

			// Same closing step as ToCreateJson: trailing commas are stripped, then the brace is
			// added, so no matches gives {}.
			json = json.TrimEnd(',');
			json += "}";

			return json;
		}

		/// <summary>
		/// Getter-only properties return the backing lists themselves, so callers change items in
		/// place but cannot swap the list.
		/// </summary>
		public IList<string> BusinessPhones => businessPhones;

		public IList<AssignedLicense> AssignedLicenses => assignedLicenses;

		public IList<AssignedPlan> AssignedPlans => assignedPlans;

		/// <summary>
		/// Each scalar getter returns what the JSON constructor stored; nothing else assigns these
		/// fields.
		/// </summary>
		public string CompanyName => companyName;

		public DateTime CreatedTime => createdTime;

		public DateTime DeletedTime => deletedTime;

		public DateTime ExternalUserStateChangeTime => externalUserStateChangeTime;

		public IList<string> ImAddresses => imAddresses;

		public IList<string> Interests => interests;

		public LegalAgeGroupClassification LegalAgeGroupClassification => legalAgeGroupClassification;

		public IList<LicenseAssignmentState> LicenseAssignmentStates => licenseAssignmentStates;

		/// <summary>
		/// Returns the value read from the mail key.
		/// </summary>
		public string EmailAddress => emailAddress;

		public string OnPremisesDistinguishedName => onPremisesDistinguishedName;

		public string OnPremisesDomainName => onPremisesDomainName;

		public DateTime OnPremisesLastSyncTime => onPremisesLastSyncTime;

		public IList<OnPremisesProvisioningError> OnPremisesProvisioningErrors => onPremisesProvisioningErrors;

		public string OnPremisesSamAccountName => onPremisesSamAccountName;

		public string OnPremisesSecurityIdentifier => onPremisesSecurityIdentifier;

		public bool OnPremisesSyncEnabled => onPremisesSyncEnabled;

		public string OnPremisesUserPrincipalName => onPremisesUserPrincipalName;

		public IList<string> OtherEmailAddresses => otherEmailAddresses;

		public IList<string> PastProjects => pastProjects;

		public IList<ProvisionedPlan> ProvisionedPlans => provisionedPlans;

		public IList<string> ProxyAddresses => proxyAddresses;

		public DateTime RefreshTokensValidFromTime => refreshTokensValidFromTime;

		public IList<string> Responsibilities => responsibilities;

		public IList<string> Schools => schools;

		public IList<string> Skills => skills;

		/// <summary>
		/// Returns the list filled from the signInActivity array; neither serializer writes it.
		/// </summary>
		public IList<SignInActivity> SignInActivity => signInActivity;
	}
}
