using System.Collections.Generic;

namespace Independentsoft.Email.Mime
{
	/// <summary>Represents a collection of body parts.</summary>
	public class BodyPartList : List<BodyPart>
	{
		/// <summary>Adds an attachment as a new body part.</summary>
		/// <param name="attachment">Attachment.</param>
		public void Add(Attachment attachment)
		{
			// Each call appends a new BodyPart, so adding one attachment twice gives two parts.
			base.Add(new BodyPart(attachment));
		}
	}
}
