/*
 * Abstract base for attachments that keeps the metadata shared by every kind: Id, LastModifiedTime
 * and Size have protected setters so only derived types assign them, while ContentType, IsInline
 * and Name are open to callers. Subclasses supply ToCreateJson, and ToString returns Name, which
 * is null until set.
 */
using System;

namespace Independentsoft.Graph
{
    public abstract class Attachment : ICreatable
    {
        private string id;
        private string contentType;
        private bool isInline;
        private DateTime lastModifiedTime;
        private string name;
        private int size;

        /// <summary>
        /// Read-only to callers; stays null until a derived type assigns it.
        /// </summary>
        public string Id
        {
            get
            {
                return id;
            }
            protected set
            {
                id = value;
            }
        }

        public string ContentType
        {
            get
            {
                return contentType;
            }
            set
            {
                contentType = value;
            }
        }

        public bool IsInline
        {
            get
            {
                return isInline;
            }
            set
            {
                isInline = value;
            }
        }

        public DateTime LastModifiedTime
        {
            get
            {
                return lastModifiedTime;
            }
            protected set
            {
                lastModifiedTime = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Read-only to callers like Id and LastModifiedTime; an int here, whereas
        /// AttachmentItem.Size is a long.
        /// </summary>
        public int Size
        {
            get
            {
                return size;
            }
            protected set
            {
                size = value;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public abstract string ToCreateJson();
    }
}
