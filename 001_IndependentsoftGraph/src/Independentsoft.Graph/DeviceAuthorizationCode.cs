using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Device authorization code.
    ///</summary>
	public class DeviceAuthorizationCode
    {
        /// <summary>
        /// Defines a long string used to verify the session between the client and the authorization server. 
        /// The client uses this parameter to request the access token from the authorization server.
        ///</summary>
		public string DeviceCode
        {
            get
            {
                return deviceCode;
            }
        }

        /// <summary>
        /// Defines a short string shown to the user used to identify the session on a secondary device.
        ///</summary>
		public string UserCode
        {
            get
            {
                return userCode;
            }
        }

        /// <summary>
        /// Defines the URI the user goes to authenticate. This is a static value,the same target each time.
        ///</summary>
		public string VerificationUri
        {
            get
            {
                return verificationUri;
            }
        }

        /// <summary>
        /// Contains a user-friendly string that provides clear instructions to the user with the steps to authenticate.
        ///</summary>
		public string Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// The number of seconds before the user_code and device_code expire.
        ///</summary>
		public int ExpiresIn
        {
            get
            {
                return expiresIn;
            }
        }

        /// <summary>
        ///The number of seconds the client should wait between polling requests. If this parameter is not returned, the client can use a safe default interval of five seconds.
        ///</summary>
		public int Interval
        {
            get
            {
                return interval;
            }
        }

		/// <summary>
		/// Local-clock expiry instant, fixed when this object is built rather than when the server
		/// issued the code. Stays DateTime.MinValue when ExpiresIn is zero or negative.
		/// </summary>
		public DateTime ExpiresOn
        {
            get
            {
                return expiresOn;
            }
        }

		/// <summary>
		/// Leaves every value null or zero, including ExpiresOn.
		/// </summary>
		public DeviceAuthorizationCode()
        {
        }

        /// <summary>
        /// Reads the snake_case keys of a device authorization response into the matching
        /// properties.
        /// </summary>
        internal DeviceAuthorizationCode(JsonObject node)
        {
            deviceCode = node.GetStringValue("device_code");
            userCode = node.GetStringValue("user_code");
            verificationUri = node.GetStringValue("verification_uri");
            message = node.GetStringValue("message");
            expiresIn = node.GetIntValue("expires_in");

            // Must follow the expiresIn assignment, since ExpiresIn reads that field. Example:
            // expires_in 900 parsed at 10:00:00 gives ExpiresOn 10:15:00.
            if (ExpiresIn > 0)
            {
                expiresOn = DateTime.Now.AddSeconds(ExpiresIn);
            }

            // Stored as read; no five-second fallback is applied here.
            interval = node.GetIntValue("interval");
        }

        private readonly string deviceCode;
        private readonly string userCode;
        private readonly string verificationUri;
        private readonly string message;
        private readonly int expiresIn;
        private readonly int interval;
        private readonly DateTime expiresOn;
    }
}
