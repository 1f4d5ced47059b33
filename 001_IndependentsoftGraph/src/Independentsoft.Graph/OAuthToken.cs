using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Used to hold OAuth token result.
	/// </summary>
	public class OAuthToken
	{
		private string type;
		private int expiresIn;

		/// <summary>
		/// Scopes.
		/// </summary>
		public IList<string> Scope
		{
			get
			{
				return scope;
			}
		}

		/// <summary>
		/// Access token.
		/// </summary>
		public string AccessToken;

		/// <summary>
		/// Expiration date of a token.
		/// </summary>
		public DateTime ExpiresOn;

		/// <summary>
		/// Identification token.
		/// </summary>
		public string IdToken;

		/// <summary>
		/// Refresh token.
		/// </summary>
		public string RefreshToken;

		/// <summary>
		/// Type.
		/// </summary>
		public string Type
		{
			get
			{
				return type;
			}
		}

		/// <summary>
		/// Expires after (seconds).
		/// </summary>
		public int ExpiresIn
		{
			get
			{
				return expiresIn;
			}
		}

        /// <summary>
        /// Filled only by the JSON constructor; the public constructors leave it empty.
        /// </summary>
        private readonly IList<string> scope = new List<string>();

		/// <summary>
		/// Initializes a new instance of the <see cref="OAuthToken"/> class.
		/// </summary>
		public OAuthToken(string accessToken)
		{
            this.AccessToken = accessToken;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OAuthToken"/> class.
		/// </summary>
		public OAuthToken(string accessToken, string refreshToken)
		{
			this.AccessToken = accessToken;
            this.RefreshToken = refreshToken;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OAuthToken"/> class.
		/// </summary>
		public OAuthToken(string accessToken, string refreshToken, DateTime expiresOn)
		{
			this.AccessToken = accessToken;
            this.RefreshToken = refreshToken;
            this.ExpiresOn = expiresOn;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="OAuthToken"/> class.
		/// </summary>
		public OAuthToken(string accessToken, string refreshToken, string idToken)
		{
			this.AccessToken = accessToken;
            this.RefreshToken = refreshToken;
            this.IdToken = idToken;
		}

		/// <summary>
		/// Builds a token from the parsed OAuth response; Type and ExpiresIn are set only here.
		/// </summary>
		internal OAuthToken(JsonObject json)
		{
			AccessToken = json.GetStringValue("access_token");
			RefreshToken = json.GetStringValue("refresh_token");
			IdToken = json.GetStringValue("id_token");
			type = json.GetStringValue("token_type");
			expiresIn = json.GetIntValue("expires_in");

			// A zero or negative lifetime leaves ExpiresOn at DateTime.MinValue.
			if (ExpiresIn > 0)
			{
				// Measured from parse time in local time: expires_in 3600 read at 10:00 gives
				// 11:00.
				ExpiresOn = DateTime.Now.AddSeconds(ExpiresIn);
			}

			string scopes = json.GetStringValue("scope");

			// A null scope leaves Scope empty.
			if (scopes == null)
			{
				return;
			}

			// Scopes are space-separated; empty entries from doubled spaces are dropped, so "a  b"
			// gives two scopes.
			string[] scopeArray = scopes.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);

			for (int i = 0; i < scopeArray.Length; i++)
			{
				Scope.Add(scopeArray[i]);
			}
		}
 	}
}
