namespace Independentsoft.Email.Mime
{
	/// <summary>Specifies the possible Content-Transfer-Encoding values.</summary>
	public enum ContentTransferEncoding
	{
		/// <summary>7bit</summary>
		SevenBit,
		/// <summary>8bit</summary>
		EightBit,
		/// <summary>binary</summary>
		Binary,
		/// <summary>base64</summary>
		Base64,
		/// <summary>quoted-printable</summary>
		QuotedPrintable
	}
}
