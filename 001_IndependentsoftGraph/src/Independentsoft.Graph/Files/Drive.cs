/*
 * Describes a drive, filled from a parsed JSON object by the internal constructor, with Name and
 * Description left as public writable fields and every other value read-only. The constructor
 * reads the string and date members directly. It wraps the createdBy, lastModifiedBy and owner
 * objects as IdentitySet, and the quota and sharePointIds objects in their own types. It parses
 * driveType into the DriveType enum.
 */
using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
	public class Drive
	{
		private readonly string id;
		private readonly IdentitySet createdBy;
		private readonly DateTime createdTime;
		public string Description;
		/// <summary>
		/// Defaults to Business and is only overwritten when driveType is present, so a missing key
		/// still reports Business.
		/// </summary>
		private readonly DriveType type = DriveType.Business;
		private readonly IdentitySet lastModifiedBy;
		private readonly DateTime lastModifiedTime;
		public string Name;
		private readonly IdentitySet owner;
		private readonly Quota quota;
		private readonly SharePointIds sharePointIds;
		private readonly string webUrl;

		public string Id
		{
			get { return id; }
		}

		public IdentitySet CreatedBy
		{
			get { return createdBy; }
		}

		public DateTime CreatedTime
		{
			get { return createdTime; }
		}

		public DriveType Type
		{
			get { return type; }
		}

		public IdentitySet LastModifiedBy
		{
			get { return lastModifiedBy; }
		}

		public DateTime LastModifiedTime
		{
			get { return lastModifiedTime; }
		}

		public IdentitySet Owner
		{
			get { return owner; }
		}

		public Quota Quota
		{
			get { return quota; }
		}

		public SharePointIds SharePointIds
		{
			get { return sharePointIds; }
		}

		public string WebUrl
		{
			get { return webUrl; }
		}

		/// <summary>
		/// Leaves every field at its default: null references, default DateTime values and Type
		/// Business.
		/// </summary>
		public Drive()
		{
		}

		internal Drive(JsonObject jsonObject)
		{
			id = jsonObject.GetStringValue("id");
			JsonObject createdByObject = jsonObject.GetObjectValue("createdBy");

			// Each nested object is wrapped only when present, so CreatedBy, LastModifiedBy,
			// Owner, Quota and SharePointIds may be null.
			if (createdByObject != null)
			{
				createdBy = new IdentitySet(createdByObject);
			}

			createdTime = jsonObject.GetDateTimeValue("createdDateTime");

			Description = jsonObject.GetStringValue("description");

			string typeText = jsonObject.GetStringValue("driveType");

			if (typeText != null)
			{
				type = EnumStrings.ParseDriveType(typeText);
			}

			JsonObject lastModifiedByObject = jsonObject.GetObjectValue("lastModifiedBy");

			if (lastModifiedByObject != null)
			{
				lastModifiedBy = new IdentitySet(lastModifiedByObject);
			}

			lastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");

			Name = jsonObject.GetStringValue("name");

			JsonObject ownerObject = jsonObject.GetObjectValue("owner");

			if (ownerObject != null)
			{
				owner = new IdentitySet(ownerObject);
			}

			JsonObject quotaObject = jsonObject.GetObjectValue("quota");

			if (quotaObject != null)
			{
				quota = new Quota(quotaObject);
			}

			JsonObject sharePointIdsObject = jsonObject.GetObjectValue("sharePointIds");

			if (sharePointIdsObject != null)
			{
				sharePointIds = new SharePointIds(sharePointIdsObject);
			}

			webUrl = jsonObject.GetStringValue("webUrl");
		}

		/// <summary>
		/// Returns Name, which is null on a Drive made with the parameterless constructor.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
