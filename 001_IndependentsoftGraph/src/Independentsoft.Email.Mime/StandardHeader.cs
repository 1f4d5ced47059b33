namespace Independentsoft.Email.Mime
{
	/// <summary>Specifies the standard Internet message headers.</summary>
	public enum StandardHeader
	{
		ReturnPath,
		ResentDate,
		ResentFrom,
		ResentSender,
		ResentTo,
		ResentCc,
		ResentBcc,
		ResentMessageID,
		From,
		Sender,
		ReplyTo,
		To,
		Cc,
		Bcc,
		MessageID,
		InReplyTo,
		References,
		Subject,
		Comments,
		Keywords,
		Date,
		Received,
		MimeVersion,
		ContentType,
		ContentID,
		ContentTransferEncoding,
		ContentDescription,
		ContentDisposition,
		ContentLocation,
		ContentLength
	}
}
