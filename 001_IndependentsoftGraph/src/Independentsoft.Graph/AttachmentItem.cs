/*
 * Describes an attachment to be created, by type, name, size and optional content details, and
 * writes it as creation JSON. The path constructor takes the name from the file and measures the
 * size by opening the file for reading; the other constructors take their values as given.
 */
using System.IO;

namespace Independentsoft.Graph
{
    public class AttachmentItem : ICreatable
    {
        public AttachmentType Type;
        public string ContentId;
        public string ContentType;
        public bool IsInline;
        public string Name;
        public long Size;

        public AttachmentItem()
        {
        }

        public AttachmentItem(string filePath)
        {
            FileInfo info = new FileInfo(filePath);
            Name = info.Name;
            Type = AttachmentType.File;

            // The stream is opened only to read Length and is disposed at once; a missing or
            // unreadable file makes the constructor throw.
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Size = stream.Length;
            }
        }

        public AttachmentItem(string name, AttachmentType type, long size)
        {
            Name = name;
            Type = type;
            Size = size;
        }    

        public string ToCreateJson()
        {
            string json = "{";


            // The @odata.type property is always written, mapped from Type; every other property
            // is left out when unset.
            json += JsonWriter.CreateStringProperty("@odata.type", EnumStrings.AttachmentTypeToString(Type));

            if (string.IsNullOrEmpty(ContentId) == false)
            {
                json += JsonWriter.CreateStringProperty("contentId", ContentId);
            }

            if (string.IsNullOrEmpty(ContentType) == false)
            {
                json += JsonWriter.CreateStringProperty("contentType", ContentType);
            }

            // False is not written, so a non-inline attachment has no isInline property at all.
            if (IsInline == true)
            {
                json += JsonWriter.CreateBoolProperty("isInline", IsInline);
            }

            if (string.IsNullOrEmpty(Name) == false)
            {
                json += JsonWriter.CreateStringProperty("name", Name);
            }

            // Zero or negative sizes are left out.
            if (Size > 0)
            {
                json += JsonWriter.CreateLongProperty("size", Size);
            }

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
