namespace Independentsoft.Graph.Users
{
    public enum LegalAgeGroupClassification
    {
        None,
        Adult,
        MinorNoParentalConsentRequired,
        MinorWithOutParentalConsent,
        MinorWithParentalConsent,
        NotAdult
    }
}
