/*
 * Holds a sign-in time and a request id read from a parsed JSON object by the internal
 * constructor, exposed through getters only and with no JSON writer.
 */
namespace Independentsoft.Graph.Users
{
    public class SignInActivity
    {
        /// <summary>
        /// DateTime is a value type, so after the public constructor this holds default(DateTime),
        /// which is DateTime.MinValue, rather than null.
        /// </summary>
        private readonly System.DateTime lastSignInTime;
        private readonly string lastSignInRequestId;

        public System.DateTime LastSignInTime
        {
            get
            {
                return lastSignInTime;
            }

        }

        public string LastSignInRequestId
        {
            get
            {
                return lastSignInRequestId;
            }

        }

        public SignInActivity()
        {
        }

        internal SignInActivity(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            lastSignInTime = jsonObject.GetDateTimeValue(atj.qum(11635));
            lastSignInRequestId = jsonObject.GetStringValue(atj.qum(11548));
        }
    }
}
