/*
 * Carries a user's password settings as public mutable fields, filled from a parsed JSON object by
 * the internal constructor or set directly by callers, and writes them as JSON text for create and
 * update requests. Both writers use the constructor's keys and the same open, append, trim and
 * close steps, but treat the two booleans as always present and Password as optional.
 */
namespace Independentsoft.Graph.Users
{
    public class PasswordProfile : ICreatable, IUpdatable
    {
        public bool ForceChangePasswordNextSignIn;
        public bool ForceChangePasswordNextSignInWithMfa;
        public string Password;

        public PasswordProfile()
        {
        }

        internal PasswordProfile(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            ForceChangePasswordNextSignIn = jsonObject.GetBooleanValue(atj.qum(11685));
            ForceChangePasswordNextSignInWithMfa = jsonObject.GetBooleanValue(atj.qum(11595));
            Password = jsonObject.GetStringValue(atj.qum(17325));
        }

        public string ToCreateJson()
        {
            string json = atj.qum(29061);

            // Both booleans are written on every create, since a bool has no unset state; a field
            // never assigned is written as false.
            json += JsonWriter.CreateBoolProperty(atj.qum(11685), ForceChangePasswordNextSignIn);
            json += JsonWriter.CreateBoolProperty(atj.qum(11595), ForceChangePasswordNextSignInWithMfa);

            if (Password != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(17325), Password);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += atj.qum(29063);

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string json = atj.qum(29061);

            // With an empty or null name list both booleans are always included, unlike Password,
            // which also needs a non-null value; a listed key is included whatever its value.
            if (propertyNames.Contains(atj.qum(11685)) || (propertyNames.Count == 0))
            {
                json += JsonWriter.UpdateBoolProperty(atj.qum(11685), ForceChangePasswordNextSignIn);
            }

            if (propertyNames.Contains(atj.qum(11595)) || (propertyNames.Count == 0))
            {
                json += JsonWriter.UpdateBoolProperty(atj.qum(11595), ForceChangePasswordNextSignInWithMfa);
            }

            if ((propertyNames.Contains(atj.qum(17325))) || ((propertyNames.Count == 0) && (Password != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(17325), Password);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += atj.qum(29063);

            return json;
        }
    }
}
