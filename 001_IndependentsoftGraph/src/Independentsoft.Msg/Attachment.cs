using System;
using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.Msg
{
    public class Attachment
    {
        private byte[] additionalInfo;
        private string contentBase;
        private string contentDisposition;
        private string contentId;
        private string contentLocation;
        private DateTime creationTime;
        private byte[] data;
        private byte[] dataObject;
        private Storage dataObjectStorage;
        private string displayName;
        private Message embeddedMessage;
        private byte[] encoding;
        private string extension;
        private string fileName;
        private AttachmentFlags flags = AttachmentFlags.None;
        private bool isContactPhoto;
        private bool isHidden;
        private DateTime lastModificationTime;
        private string longFileName;
        private string longPathName;
        private AttachmentMethod method = AttachmentMethod.None;
        private long mimeSequence;
        private string mimeTag;
        private ObjectType objectType = ObjectType.None;
        private string pathName;
        internal Stream propertiesStream;
        private byte[] recordKey;
        private byte[] rendering;
        private long renderingPosition;
        private long size;
        private byte[] tag;
        private string transportName;

        public Attachment()
        {
        }

        public Attachment(string name, byte[] data)
        {
            this.data = data;
            method = AttachmentMethod.AttachByValue;

            if (name != null)
            {
                fileName = name;
                longFileName = name;
                displayName = name;
                extension = System.IO.Path.GetExtension(name);
            }

            if (data != null)
            {
                size = data.Length;
            }
        }

        public byte[] GetBytes()
        {
            return data;
        }

        public byte[] AdditionalInfo
        {
            get
            {
                return additionalInfo;
            }
            set
            {
                additionalInfo = value;
            }
        }

        public string ContentBase
        {
            get
            {
                return contentBase;
            }
            set
            {
                contentBase = value;
            }
        }

        public string ContentDisposition
        {
            get
            {
                return contentDisposition;
            }
            set
            {
                contentDisposition = value;
            }
        }

        public string ContentId
        {
            get
            {
                return contentId;
            }
            set
            {
                contentId = value;
            }
        }

        public string ContentLocation
        {
            get
            {
                return contentLocation;
            }
            set
            {
                contentLocation = value;
            }
        }

        public DateTime CreationTime
        {
            get
            {
                return creationTime;
            }
            set
            {
                creationTime = value;
            }
        }

        public byte[] Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        public byte[] DataObject
        {
            get
            {
                return dataObject;
            }
            set
            {
                dataObject = value;
            }
        }

        public Storage DataObjectStorage
        {
            get
            {
                return dataObjectStorage;
            }
            set
            {
                dataObjectStorage = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        public Message EmbeddedMessage
        {
            get
            {
                return embeddedMessage;
            }
            set
            {
                embeddedMessage = value;
            }
        }

        public byte[] Encoding
        {
            get
            {
                return encoding;
            }
            set
            {
                encoding = value;
            }
        }

        public string Extension
        {
            get
            {
                return extension;
            }
            set
            {
                extension = value;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public AttachmentFlags Flags
        {
            get
            {
                return flags;
            }
            set
            {
                flags = value;
            }
        }

        public bool IsContactPhoto
        {
            get
            {
                return isContactPhoto;
            }
            set
            {
                isContactPhoto = value;
            }
        }

        public bool IsHidden
        {
            get
            {
                return isHidden;
            }
            set
            {
                isHidden = value;
            }
        }

        public DateTime LastModificationTime
        {
            get
            {
                return lastModificationTime;
            }
            set
            {
                lastModificationTime = value;
            }
        }

        public string LongFileName
        {
            get
            {
                return longFileName;
            }
            set
            {
                longFileName = value;
            }
        }

        public string LongPathName
        {
            get
            {
                return longPathName;
            }
            set
            {
                longPathName = value;
            }
        }

        public AttachmentMethod Method
        {
            get
            {
                return method;
            }
            set
            {
                method = value;
            }
        }

        public long MimeSequence
        {
            get
            {
                return mimeSequence;
            }
            set
            {
                mimeSequence = value;
            }
        }

        public string MimeTag
        {
            get
            {
                return mimeTag;
            }
            set
            {
                mimeTag = value;
            }
        }

        public ObjectType ObjectType
        {
            get
            {
                return objectType;
            }
            set
            {
                objectType = value;
            }
        }

        public string PathName
        {
            get
            {
                return pathName;
            }
            set
            {
                pathName = value;
            }
        }

        public Stream PropertyStream
        {
            get
            {
                return propertiesStream;
            }
            set
            {
                propertiesStream = value;
            }
        }

        public byte[] RecordKey
        {
            get
            {
                return recordKey;
            }
            set
            {
                recordKey = value;
            }
        }

        public byte[] Rendering
        {
            get
            {
                return rendering;
            }
            set
            {
                rendering = value;
            }
        }

        public long RenderingPosition
        {
            get
            {
                return renderingPosition;
            }
            set
            {
                renderingPosition = value;
            }
        }

        public long Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        public byte[] Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        public string TransportName
        {
            get
            {
                return transportName;
            }
            set
            {
                transportName = value;
            }
        }
    }
}
