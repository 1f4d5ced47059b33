/*
 * Describes a comment action built from a JSON object: a reply flag, the parent comment's author,
 * and the participants, each wrapped as an IdentitySet.
 */
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
	public class CommentAction
	{
		private readonly bool isReply;
		/// <summary>
		/// Initialized inline, so Participants is an empty list and never null, even with the
		/// parameterless constructor.
		/// </summary>
		private readonly IList<IdentitySet> participants = new List<IdentitySet>();
		private readonly IdentitySet parentAuthor;

		public bool IsReply
		{
			get { return isReply; }
		}

		public IList<IdentitySet> Participants
		{
			get { return participants; }
		}

		public IdentitySet ParentAuthor
		{
			get { return parentAuthor; }
		}

		public CommentAction()
		{
		}

		internal CommentAction(JsonObject jsonObject)
		{
			isReply = jsonObject.GetBooleanValue("isReply");
			JsonObject parentAuthorObject = jsonObject.GetObjectValue("parentAuthor");

			// A missing parentAuthor leaves ParentAuthor null.
			if (parentAuthorObject != null)
			{
				parentAuthor = new IdentitySet(parentAuthorObject);
			}

			foreach (JsonObject jsonItemValue in jsonObject.GetArrayValues("participants"))
			{
				// Null array entries are skipped, so Participants can hold fewer items than the
				// JSON array.
				if (jsonItemValue != null)
				{
					IdentitySet item = new IdentitySet(jsonItemValue);
					Participants.Add(item);
				}
			}
		}
	}
}
