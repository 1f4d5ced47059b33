using Independentsoft.Graph.Contacts;

namespace Independentsoft.Graph.ChangeNotifications
{
	/// <summary>
	/// Represents a ChangeNotificationEncryptedContent.</summary>
	public class ChangeNotificationEncryptedContent
	{
		/// <summary>
		/// Required. The encrypted data. Base64-encoded.
		/// </summary>
        public string Data
		{
			get { return data; }
		}

		private readonly string data;

		/// <summary>
		/// Required. The HMAC-SHA256 hash of the encryptedContent.data.
		/// </summary>
        public string DataSignature
		{
			get { return dataSignature; }
		}

		private readonly string dataSignature;

		/// <summary>
		/// Required. The symmetric key encrypted with the public key.
		/// </summary>
        public string DataKey
		{
			get { return dataKey; }
		}

		private readonly string dataKey;

		/// <summary>
		/// Required. The identifier of the certificate used to encrypt the payload from Microsoft Graph.
		/// </summary>
        public string EncryptionCertificateId
		{
			get { return encryptionCertificateId; }
		}

		private readonly string encryptionCertificateId;

		/// <summary>
		/// Required. The thumbprint of the certificate used to encrypt the payload from Microsoft Graph.
		/// </summary>
        public string EncryptionCertificateThumbprint
		{
			get { return encryptionCertificateThumbprint; }
		}

		private readonly string encryptionCertificateThumbprint;

		public ChangeNotificationEncryptedContent()
        {
        }

		internal ChangeNotificationEncryptedContent(Json.Parser.JsonObject jsonObject)
		{
			data = jsonObject.GetStringValue("data");
			dataSignature = jsonObject.GetStringValue("dataSignature");
			dataKey = jsonObject.GetStringValue("dataKey");
			encryptionCertificateId = jsonObject.GetStringValue("encryptionCertificateId");
			encryptionCertificateThumbprint = jsonObject.GetStringValue("encryptionCertificateThumbprint");
		}

		public override string ToString()
		{
			return DataSignature;
		}
	}
}
