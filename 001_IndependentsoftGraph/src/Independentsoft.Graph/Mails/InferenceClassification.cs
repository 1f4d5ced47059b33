/*
 * Lists the classification values; Focused has value 0, so an unset field reads as Focused.
 */
namespace Independentsoft.Graph.Mails
{
    public enum InferenceClassification
    {
        Focused,
        Other,
        None
    }
}
