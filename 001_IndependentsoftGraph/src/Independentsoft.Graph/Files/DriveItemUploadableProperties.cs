/*
 * Gathers the properties sent with a drive item upload: conflict behavior, description, size, file
 * system timestamps, name, and the nested source and media source objects. The JSON constructor
 * reads each key and builds a nested object only when its JSON object is present, handing it to
 * the DriveItemSource, FileSystemInfo or DriveItemMediaSource constructor. ToCreateJson writes
 * only the values that are set, using the nested types' own serializers except for FileSystemInfo,
 * which is written inline.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Files
{
    public class DriveItemUploadableProperties : ICreatable
    {
        /// <summary>
        /// Fail is both the default and the value ToCreateJson omits, so an explicit Fail and an
        /// unset field produce the same JSON.
        /// </summary>
        public ConflictBehavior ConflictBehavior = ConflictBehavior.Fail;
        public string Description;
        public DriveItemSource DriveItemSource;
        public long FileSize;
        public FileSystemInfo FileSystemInfo;
        public DriveItemMediaSource MediaSource;
        public string Name;
        
        public DriveItemUploadableProperties()
        {

        }

        internal DriveItemUploadableProperties(JsonObject jsonObject)
        {
            string conflictBehaviorString = jsonObject.GetStringValue("@microsoft.graph.conflictBehavior");
            if (conflictBehaviorString != null)
            {
                ConflictBehavior = EnumStrings.ParseConflictBehavior(conflictBehaviorString);
            }

            Description = jsonObject.GetStringValue("description");

            JsonObject sourceJsonValue = jsonObject.GetObjectValue("driveItemSource");
            if (sourceJsonValue != null)
            {
                DriveItemSource = new DriveItemSource(sourceJsonValue);
            }

            // Read without a presence check, unlike the object-valued keys around it.
            FileSize = jsonObject.GetLongValue("fileSize");

            JsonObject fileSystemInfoJsonObject = jsonObject.GetObjectValue("fileSystemInfo");
            if (fileSystemInfoJsonObject != null)
            {
                FileSystemInfo = new FileSystemInfo(fileSystemInfoJsonObject);
            }

            JsonObject mediaSourceJsonObject = jsonObject.GetObjectValue("mediaSource");
            if (mediaSourceJsonObject != null)
            {
                MediaSource = new DriveItemMediaSource(mediaSourceJsonObject);
            }

            Name = jsonObject.GetStringValue("name");
        }

        public string ToCreateJson()
        {
            string value = "{";

            switch (ConflictBehavior)
            {
                case ConflictBehavior.Fail:
                    break;
                default:
                    value += JsonWriter.CreateStringProperty("@microsoft.graph.conflictBehavior", EnumStrings.FormatConflictBehavior(ConflictBehavior));
                    break;
            }

            if (!string.IsNullOrEmpty(Description))
            {
                value += JsonWriter.CreateStringProperty("description", Description);
            }

            if (DriveItemSource != null)
            {
                value += JsonWriter.CreatableProperty("driveItemSource", DriveItemSource);
            }

            // Zero and negative sizes are not written, so a size of 0 cannot be sent.
            if (FileSize > 0)
            {
                value += JsonWriter.CreateLongProperty("fileSize", FileSize);
            }

            if (FileSystemInfo != null)
            {
                // Builds the fileSystemInfo object from its three timestamp properties and trims
                // trailing commas from the joined text before adding the braces, so the nested
                // object closes cleanly before RawProperty wraps it.
                value += JsonWriter.RawProperty("fileSystemInfo", "{" + (JsonWriter.DateTimeProperty(FileSystemInfoPropertyName.CreatedTime, FileSystemInfo.CreatedTime, true) + JsonWriter.DateTimeProperty(FileSystemInfoPropertyName.LastAccessedTime, FileSystemInfo.LastAccessedTime, true) + JsonWriter.DateTimeProperty(FileSystemInfoPropertyName.LastModifiedTime, FileSystemInfo.LastModifiedTime, true)).TrimEnd(',') + "}");
            }

            if (MediaSource != null)
            {
                value += JsonWriter.CreatableProperty("mediaSource", MediaSource);
            }

            if (!string.IsNullOrEmpty(Name))
            {
                value += JsonWriter.CreateStringProperty("name", Name);
            }

            // With every field unset and ConflictBehavior at Fail, the result is {}.
            value = value.TrimEnd(',');
            value += "}";

            return value;
        }
    }
}
