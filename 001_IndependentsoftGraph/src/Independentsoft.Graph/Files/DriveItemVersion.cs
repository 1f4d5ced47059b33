/*
 * Represents one stored version of a drive item, built from JSON with its id, last modifier, last
 * modification time, publication facet and size. The nested objects under "lastModifiedBy" and
 * "publication" are parsed only when present; otherwise the property stays null. ToString returns
 * the id, so it returns null when the id is null.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Files
{
    public class DriveItemVersion
    {
        public string Id
        {
            get { return id; }
        }

        public byte[] Content;

        public IdentitySet LastModifiedBy
        {
            get { return lastModifiedBy; }
        }

        public DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
        }

        public PublicationProperties PublicationProperties
        {
            get { return publicationFacet; }
        }

        public long Size
        {
            get { return size; }
        }

        private readonly string id;
        private readonly IdentitySet lastModifiedBy;
        private readonly DateTime lastModifiedTime;
        /// <summary>
        /// Backs the PublicationProperties property and is filled from the JSON key "publication".
        /// </summary>
        private readonly PublicationProperties publicationFacet;
        private readonly long size;

        public DriveItemVersion()
        {
     
        }

        internal DriveItemVersion(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");

            JsonObject lastModifiedByJsonObject = jsonObject.GetObjectValue("lastModifiedBy");
            if (lastModifiedByJsonObject != null)
            {
                lastModifiedBy = new IdentitySet(lastModifiedByJsonObject);
            }

            lastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");

            JsonObject publicationFacetJsonObject = jsonObject.GetObjectValue("publication");
            if (publicationFacetJsonObject != null)
            {
                publicationFacet = new PublicationProperties(publicationFacetJsonObject);
            }

            // Size is read as a 64-bit long, so byte counts above int.MaxValue fit.
            size = jsonObject.GetLongValue("size");
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
