/*
 * Lists the property-name strings for a contact as compile-time constants, from the id and change
 * key through names, addresses, phones and yomi spellings. Most strings are the member name with
 * its first letter lowered. The exceptions are the two timestamps, whose strings end in "DateTime"
 * rather than "Time". Const values are copied into calling code, so an edited string has no effect
 * on callers that are already compiled until they are rebuilt.
 */
namespace Independentsoft.Graph.Contacts
{
    public static class ContactPropertyName
    {
        public const string Id = "id";
        public const string ChangeKey = "changeKey";
        public const string AssistantName = "assistantName";
        public const string Birthday = "birthday";
        public const string Categories = "categories";
        public const string Children = "children";
        public const string CompanyName = "companyName";
        /// <summary>
        /// The string is "createdDateTime", so a lookup by "createdTime" will not match.
        /// </summary>
        public const string CreatedTime = "createdDateTime";
        public const string Department = "department";
        public const string DisplayName = "displayName";
        public const string EmailAddresses = "emailAddresses";
        public const string FileAs = "fileAs";
        public const string Flag = "flag";
        public const string Gender = "gender";
        public const string Generation = "generation";
        public const string GivenName = "givenName";
        public const string ImAddresses = "imAddresses";
        public const string Initials = "initials";
        public const string JobTitle = "jobTitle";
        /// <summary>
        /// Follows the same Time-to-DateTime rule as CreatedTime above, giving
        /// "lastModifiedDateTime".
        /// </summary>
        public const string LastModifiedTime = "lastModifiedDateTime";
        public const string Manager = "manager";
        public const string MiddleName = "middleName";
        public const string NickName = "nickName";
        public const string OfficeLocation = "officeLocation";
        public const string ParentFolderId = "parentFolderId";
        public const string PersonalNotes = "personalNotes";
        public const string PostalAddresses = "postalAddresses";
        public const string Phones = "phones";
        public const string Websites = "websites";
        public const string Profession = "profession";
        public const string SpouseName = "spouseName";
        public const string Surname = "surname";
        public const string Title = "title";
        public const string WeddingAnniversary = "weddingAnniversary";
        public const string YomiCompanyName = "yomiCompanyName";
        public const string YomiGivenName = "yomiGivenName";
        public const string YomiSurname = "yomiSurname";
    }
}
