using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Files
{
    public class DriveItemUploadableProperties : ICreatable
    {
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
                ConflictBehavior = Enums.ParseConflictBehavior(conflictBehaviorString);
            }

            Description = jsonObject.GetStringValue("description");

            JsonObject sourceJsonValue = jsonObject.GetObjectValue("@microsoft.graph.sourceUrl");
            if (sourceJsonValue != null)
            {
                DriveItemSource = new DriveItemSource(sourceJsonValue);
            }

            FileSize = jsonObject.GetLongValue("fileSize");

            JsonObject fileSystemInfoJsonObject = jsonObject.GetObjectValue("fileSystemInfo");
            if (fileSystemInfoJsonObject != null)
            {
                FileSystemInfo = new FileSystemInfo(fileSystemInfoJsonObject);
            }

            JsonObject mediaSourceJsonObject = jsonObject.GetObjectValue("@content.sourceUrl");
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
                    value += Json.JsonWriter.WriteStringValue("@microsoft.graph.conflictBehavior", Enums.ToString(ConflictBehavior));
                    break;
            }

            if (!string.IsNullOrEmpty(Description))
            {
                value += Json.JsonWriter.WriteStringValue("description", Description);
            }

            if (DriveItemSource != null)
            {
                value += Json.JsonWriter.WriteRawValue("@microsoft.graph.sourceUrl", DriveItemSource);
            }

            if (FileSize > 0)
            {
                value += Json.JsonWriter.WriteNumberValue("fileSize", FileSize);
            }

            if (FileSystemInfo != null)
            {
                value += Json.JsonWriter.WriteObjectValue("fileSystemInfo", FileSystemInfo);
            }

            if (MediaSource != null)
            {
                value += Json.JsonWriter.WriteRawValue("@content.sourceUrl", MediaSource);
            }

            if (!string.IsNullOrEmpty(Name))
            {
                value += Json.JsonWriter.WriteStringValue("name", Name);
            }

            value = value.TrimEnd(',');
            value += "}";

            return value;
        }
    }
}
