namespace Independentsoft.Email.Mime
{
	/// <summary>Specifies the possible content disposition types.</summary>
	public enum ContentDispositionType
	{
		/// <summary>Attachment</summary>
		Attachment,
		/// <summary>Inline</summary>
		Inline
	}
}
