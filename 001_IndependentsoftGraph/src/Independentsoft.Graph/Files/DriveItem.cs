/*
 * Models a drive item read from a parsed JSON object, and writes the part of it needed to create a
 * new item. The internal constructor copies scalar members and wraps each nested JSON object in
 * its own model type, leaving that member null when GetObjectValue returns null. Most state is
 * read-only after construction. Name, Description, FolderProperties, ParentReference and Content
 * are public fields a caller can set, but ToCreateJson reads only Name, Description and
 * FolderProperties.
 */
using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
	public class DriveItem : ICreatable
    {
		private readonly string id;
		private readonly AudioProperties audioProperties;
        public byte[] Content;
		private readonly IdentitySet createdBy;
		private readonly DateTime createdTime;
		private readonly string cTag;
		private readonly DeletedProperties deletedProperties;
		public string Description;
		private readonly string eTag;
		private readonly FileProperties fileProperties;
		private readonly FileSystemInfo fileSystemInfo;
		/// <summary>
		/// Writable so a caller can mark a new item as a folder; ToCreateJson emits it under
		/// "folder" whenever it is non-null.
		/// </summary>
		public FolderProperties FolderProperties;
		/// <summary>
		/// Stays None unless the JSON has a specialFolder object carrying a name member.
		/// </summary>
		private readonly StandardDriveFolder standardFolder = StandardDriveFolder.None;
		private readonly ImageProperties imageProperties;
		private readonly IdentitySet lastModifiedBy;
		private readonly DateTime lastModifiedTime;
		private readonly GeoCoordinates location;
		public string Name;
		/// <summary>
		/// Filled from "parentReference" when present; it is not part of the ToCreateJson output.
		/// </summary>
		public ItemReference ParentReference;
		private readonly PackageProperties packageProperties;
		private readonly PendingOperations pendingOperations;
		private readonly PhotoProperties photoProperties;
		private readonly PublicationProperties publicationProperties;
		private readonly RemoteItemProperties remoteItemProperties;
		private readonly RootProperties rootProperties;
		private readonly SearchResultProperties searchResultProperties;
		private readonly Shared shared;
		private readonly SharePointIds sharePointIds;
		private readonly long size;
		private readonly VideoProperties videoProperties;
		private readonly string webDavUrl;
		private readonly string webUrl;

		public string Id
		{
			get { return id; }
		}

		public AudioProperties AudioProperties
		{
			get { return audioProperties; }
		}

		public IdentitySet CreatedBy
		{
			get { return createdBy; }
		}

		public DateTime CreatedTime
		{
			get { return createdTime; }
		}

		public string CTag
		{
			get { return cTag; }
		}

		public DeletedProperties DeletedProperties
		{
			get { return deletedProperties; }
		}

		public string ETag
		{
			get { return eTag; }
		}

		public FileProperties FileProperties
		{
			get { return fileProperties; }
		}

		public FileSystemInfo FileSystemInfo
		{
			get { return fileSystemInfo; }
		}

		public ImageProperties ImageProperties
		{
			get { return imageProperties; }
		}

		public IdentitySet LastModifiedBy
		{
			get { return lastModifiedBy; }
		}

		public DateTime LastModifiedTime
		{
			get { return lastModifiedTime; }
		}

		public GeoCoordinates Location
		{
			get { return location; }
		}

		public PackageProperties PackageProperties
		{
			get { return packageProperties; }
		}

		public PendingOperations PendingOperations
		{
			get { return pendingOperations; }
		}

		public PhotoProperties PhotoProperties
		{
			get { return photoProperties; }
		}

		public PublicationProperties PublicationProperties
		{
			get { return publicationProperties; }
		}

		public RemoteItemProperties RemoteItemProperties
		{
			get { return remoteItemProperties; }
		}

		public RootProperties RootProperties
		{
			get { return rootProperties; }
		}

		public SearchResultProperties SearchResultProperties
		{
			get { return searchResultProperties; }
		}

		public Shared Shared
		{
			get { return shared; }
		}

		public SharePointIds SharePointIds
		{
			get { return sharePointIds; }
		}

		public long Size
		{
			get { return size; }
		}

		public StandardDriveFolder StandardFolder
		{
			get { return standardFolder; }
		}

		public VideoProperties VideoProperties
		{
			get { return videoProperties; }
		}

		public string WebDavUrl
		{
			get { return webDavUrl; }
		}

		public string WebUrl
		{
			get { return webUrl; }
		}

		/// <summary>
		/// Starts an item for creation with every field null or default and StandardFolder None, so
		/// ToCreateJson yields "{}" until Name, Description or FolderProperties is set.
		/// </summary>
		public DriveItem()
		{
		}

		/// <summary>
		/// Reads the JSON key by key. Each nested model is constructed only when its object is
		/// present, so a caller can tell which facets an item has by checking those properties
		/// against null.
		/// </summary>
		internal DriveItem(JsonObject jsonObject)
		{
			id = jsonObject.GetStringValue("id");

			JsonObject audioPropertiesObject = jsonObject.GetObjectValue("audio");

			if (audioPropertiesObject != null)
			{
				audioProperties = new AudioProperties((audioPropertiesObject));
			}

			JsonObject createdByObject = jsonObject.GetObjectValue("createdBy");

			if (createdByObject != null)
			{
				createdBy = new IdentitySet(createdByObject);
			}

			createdTime = jsonObject.GetDateTimeValue("createdDateTime");

			cTag = jsonObject.GetStringValue("cTag");

			JsonObject deletedPropertiesObject = jsonObject.GetObjectValue("deleted");

			if (deletedPropertiesObject != null)
			{
				deletedProperties = new DeletedProperties((deletedPropertiesObject));
			}

			Description = jsonObject.GetStringValue("description");

			eTag = jsonObject.GetStringValue("eTag");

			JsonObject filePropertiesObject = jsonObject.GetObjectValue("file");

			if (filePropertiesObject != null)
			{
				fileProperties = new FileProperties((filePropertiesObject));
			}

			JsonObject fileSystemInfoObject = jsonObject.GetObjectValue("fileSystemInfo");

			if (fileSystemInfoObject != null)
			{
				fileSystemInfo = new FileSystemInfo(fileSystemInfoObject);
			}

			JsonObject folderPropertiesObject = jsonObject.GetObjectValue("folder");

			if (folderPropertiesObject != null)
			{
				FolderProperties = new FolderProperties((folderPropertiesObject));
			}

			JsonObject imagePropertiesObject = jsonObject.GetObjectValue("image");

			if (imagePropertiesObject != null)
			{
				imageProperties = new ImageProperties((imagePropertiesObject));
			}

			JsonObject lastModifiedByObject = jsonObject.GetObjectValue("lastModifiedBy");

			if (lastModifiedByObject != null)
			{
				lastModifiedBy = new IdentitySet(lastModifiedByObject);
			}

			lastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");

			JsonObject locationObject = jsonObject.GetObjectValue("location");

			if (locationObject != null)
			{
				location = new GeoCoordinates((locationObject));
			}

			Name = jsonObject.GetStringValue("name");

			JsonObject packagePropertiesObject = jsonObject.GetObjectValue("package");

			if (packagePropertiesObject != null)
			{
				packageProperties = new PackageProperties((packagePropertiesObject));
			}

			JsonObject parentReferenceObject = jsonObject.GetObjectValue("parentReference");

			if (parentReferenceObject != null)
			{
				ParentReference = new ItemReference((parentReferenceObject));
			}

			JsonObject pendingOperationsObject = jsonObject.GetObjectValue("pendingOperations");

			if (pendingOperationsObject != null)
			{
				pendingOperations = new PendingOperations((pendingOperationsObject));
			}

			JsonObject photoPropertiesObject = jsonObject.GetObjectValue("photo");

			if (photoPropertiesObject != null)
			{
				photoProperties = new PhotoProperties((photoPropertiesObject));
			}

			JsonObject publicationPropertiesObject = jsonObject.GetObjectValue("publication");

			if (publicationPropertiesObject != null)
			{
				publicationProperties = new PublicationProperties((publicationPropertiesObject));
			}

			JsonObject remoteItemPropertiesObject = jsonObject.GetObjectValue("remoteItem");

			if (remoteItemPropertiesObject != null)
			{
				remoteItemProperties = new RemoteItemProperties((remoteItemPropertiesObject));
			}

			// Only the presence of "root" matters here: RootProperties is built without reading
			// the object's contents, so a non-null RootProperties just records that the member
			// existed.
			JsonObject rootPropertiesObject = jsonObject.GetObjectValue("root");

			if(rootPropertiesObject != null)
			{
				rootProperties = new RootProperties();
			}

			JsonObject searchResultPropertiesObject = jsonObject.GetObjectValue("searchResult");

			if (searchResultPropertiesObject != null)
			{
				searchResultProperties = new SearchResultProperties((searchResultPropertiesObject));
			}

			JsonObject sharedObject = jsonObject.GetObjectValue("shared");

			if (sharedObject != null)
			{
				shared = new Shared((sharedObject));
			}

			JsonObject sharePointIdsObject = jsonObject.GetObjectValue("sharePointIds");

			if (sharePointIdsObject != null)
			{
				sharePointIds = new SharePointIds((sharePointIdsObject));
			}

			// Size comes straight from GetLongValue; what a missing "size" key yields depends on
			// that method.
			size = jsonObject.GetLongValue("size");

			// The folder kind is the "name" member nested inside the specialFolder object. The
			// object is looked up twice, once for the null check and once to read the name. If
			// either is missing, the text stays null and standardFolder keeps None.
			string standardFolderText = jsonObject.GetObjectValue("specialFolder") != null ? jsonObject.GetObjectValue("specialFolder").GetStringValue("name") : null;

			if (standardFolderText != null)
			{
				standardFolder = EnumStrings.ParseStandardDriveFolder(standardFolderText);
			}

			JsonObject videoPropertiesObject = jsonObject.GetObjectValue("video");

			if (videoPropertiesObject != null)
			{
				videoProperties = new VideoProperties((videoPropertiesObject));
			}

			webDavUrl = jsonObject.GetStringValue("webDavUrl");

			webUrl = jsonObject.GetStringValue("webUrl");
		}

		/// <summary>
		/// Builds the creation body by plain string concatenation rather than a serializer.
		/// Properties are appended in a fixed order (name, description, folder), and only those
		/// that have a value are written.
		/// </summary>
		public string ToCreateJson()
		{
			string result = "{";

			// IsNullOrEmpty skips empty strings as well as null, so an empty Name or Description
			// is never sent.
			if (string.IsNullOrEmpty(Name) == false)
			{
				result += JsonWriter.CreateStringProperty("name", Name);
			}

			if (string.IsNullOrEmpty(Description) == false)
			{
				result += JsonWriter.CreateStringProperty("description", Description);
			}

			if (FolderProperties != null)
			{
				result += JsonWriter.CreatableProperty("folder", FolderProperties);
			}

			// Strips trailing commas before closing the brace, so the last property written is not
			// followed by one. For example, with Name set and a FolderProperties object, the
			// result holds the name and folder properties with no comma before "}". With nothing
			// set, the result is "{}".
			result = result.TrimEnd(',');
			result += "}";

			return result;
		}

		/// <summary>
		/// Returns Name, which is null on an item built with the parameterless constructor until a
		/// caller sets it.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
