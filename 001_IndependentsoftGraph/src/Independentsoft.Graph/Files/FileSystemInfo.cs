/*
 * Holds creation, last-access and last-modification times read from the "createdDateTime",
 * "lastAccessedDateTime" and "lastModifiedDateTime" keys. All three are readonly and set only by
 * the internal JSON constructor.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Files
{
    public class FileSystemInfo
    {
        public DateTime CreatedTime
        {
            get { return createdTime; }
        }

        public DateTime LastAccessedTime
        {
            get { return lastAccessedTime; }
        }

        public DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
        }

        private readonly DateTime createdTime;
        private readonly DateTime lastAccessedTime;
        private readonly DateTime lastModifiedTime;

        /// <summary>
        /// Leaves every time at DateTime.MinValue, since DateTime fields default to that value.
        /// </summary>
        public FileSystemInfo()
        {

        }

        internal FileSystemInfo(JsonObject jsonObject)
        {
            createdTime = jsonObject.GetDateTimeValue("createdDateTime");
            lastAccessedTime = jsonObject.GetDateTimeValue("lastAccessedDateTime");
            lastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");
        }
    }
}
