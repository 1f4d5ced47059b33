/*
 * Holds a read-only snapshot of an item that lives in another drive, filled from a parsed JSON
 * object by the internal constructor. Scalar values are read directly with typed getters. Each
 * nested object (creator, modifier, file, folder, package, parent, sharing and SharePoint ids) is
 * wrapped in its own type only when the JSON has it. Every field is readonly, so the values are
 * fixed once construction ends. The public parameterless constructor yields an instance whose
 * references are null, whose times are default DateTime and whose size is zero.
 */
using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class RemoteItemProperties
    {
        private readonly string id;
        private readonly IdentitySet createdBy;
        private readonly DateTime createdTime;
        /// <summary>
        /// Backs the FileProperties property but is named after the JSON key "file".
        /// </summary>
        private readonly FileProperties file;
        private readonly FileSystemInfo fileSystemInfo;
        private readonly FolderProperties folder;
        private readonly IdentitySet lastModifiedBy;
        private readonly DateTime lastModifiedTime;
        private readonly string name;
        /// <summary>
        /// Backs the PackageProperties property but is named after the JSON key "package".
        /// </summary>
        private readonly PackageProperties package;
        private readonly ItemReference parentReference;
        private readonly Shared shared;
        private readonly SharePointIds sharepointIds;
        private readonly long size;
        private readonly string webDavUrl;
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

        public FileProperties FileProperties
        {
            get { return file; }
        }

        public FileSystemInfo FileSystemInfo
        {
            get { return fileSystemInfo; }
        }

        public FolderProperties FolderProperties
        {
            get { return folder; }
        }

        public IdentitySet LastModifiedBy
        {
            get { return lastModifiedBy; }
        }

        public DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
        }

        public string Name
        {
            get { return name; }
        }

        public PackageProperties PackageProperties
        {
            get { return package; }
        }

        public ItemReference ParentReference
        {
            get { return parentReference; }
        }

        public Shared Shared
        {
            get { return shared; }
        }

        public SharePointIds SharePointIds
        {
            get { return sharepointIds; }
        }

        public long Size
        {
            get { return size; }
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
        /// Leaves every field at its default, so all string and object properties return null and
        /// Size returns 0.
        /// </summary>
        public RemoteItemProperties()
        {
        }

        /// <summary>
        /// Reads each member by its JSON key in one pass. Where a key differs from the property
        /// name, it is mapped here: createdDateTime goes to CreatedTime and lastModifiedDateTime
        /// goes to LastModifiedTime.
        /// </summary>
        internal RemoteItemProperties(JsonObject jObject)
        {
            id = jObject.GetStringValue("id");
            
            // Every nested object follows the same pattern: fetch the sub-object and build the
            // wrapper only if it is non-null. An absent member therefore leaves the matching
            // property null rather than holding an empty wrapper.
            JsonObject createdByObject = jObject.GetObjectValue("createdBy");
            if (createdByObject != null)
            {
                createdBy = new IdentitySet(createdByObject);
            }
            
            createdTime = jObject.GetDateTimeValue("createdDateTime");
            
            JsonObject fileObject = jObject.GetObjectValue("file");
            if (fileObject != null)
            {
                file = new FileProperties(fileObject);
            }
            
            JsonObject fileSystemInfoObject = jObject.GetObjectValue("fileSystemInfo");
            if (fileSystemInfoObject != null)
            {
                fileSystemInfo = new FileSystemInfo(fileSystemInfoObject);
            }
            
            JsonObject folderObject = jObject.GetObjectValue("folder");
            if (folderObject != null)
            {
                folder = new FolderProperties(folderObject);
            }
            
            JsonObject lastModifiedByObject = jObject.GetObjectValue("lastModifiedBy");
            if (lastModifiedByObject != null)
            {
                lastModifiedBy = new IdentitySet(lastModifiedByObject);
            }
            
            lastModifiedTime = jObject.GetDateTimeValue("lastModifiedDateTime");
            name = jObject.GetStringValue("name");
            
            JsonObject packageObject = jObject.GetObjectValue("package");
            if (packageObject != null)
            {
                package = new PackageProperties(packageObject);
            }
            
            JsonObject parentReferenceObject = jObject.GetObjectValue("parentReference");
            if (parentReferenceObject != null)
            {
                parentReference = new ItemReference(parentReferenceObject);
            }
            
            JsonObject sharedObject = jObject.GetObjectValue("shared");
            if (sharedObject != null)
            {
                shared = new Shared(sharedObject);
            }
            
            JsonObject sharepointIdsObject = jObject.GetObjectValue("sharepointIds");
            if (sharepointIdsObject != null)
            {
                sharepointIds = new SharePointIds(sharepointIdsObject);
            }
            
            // Size is read as a 64-bit value, so sizes above int.MaxValue (about 2 GB) fit.
            size = jObject.GetLongValue("size");
            webDavUrl = jObject.GetStringValue("webDavUrl");
            webUrl = jObject.GetStringValue("webUrl");
        }

        /// <summary>
        /// Returns the item name for display; for an instance made with the parameterless
        /// constructor this is null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
