namespace Independentsoft.Email.Mime
{
	/// <summary>Specifies how non-ASCII text is encoded in a header (RFC 2047 encoded words).</summary>
	public enum HeaderEncoding
	{
		/// <summary>"Q" encoding.</summary>
		QuotedPrintable,
		/// <summary>"B" encoding (base64).</summary>
		Binary
	}
}
