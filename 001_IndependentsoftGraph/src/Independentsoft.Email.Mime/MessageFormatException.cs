using System;

namespace Independentsoft.Email.Mime
{
	/// <summary>The exception thrown when a MIME message cannot be parsed.</summary>
	public class MessageFormatException : Exception
	{
		/// <summary>Creates a MessageFormatException with a message.</summary>
		public MessageFormatException(string message) : base(message)
		{
		}

		/// <summary>Creates a MessageFormatException with a message and the exception that caused it.</summary>
		public MessageFormatException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
