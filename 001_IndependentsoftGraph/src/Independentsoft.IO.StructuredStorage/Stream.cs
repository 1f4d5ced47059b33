/*
 * Stream entry whose whole content is held in one in-memory byte array. The constructors and Load
 * overloads set the name and fill that array from a file, another stream or a given array. Save
 * writes it out, GetStream wraps it for reading, and Size and Buffer report or replace it.
 */
using System.IO;

namespace Independentsoft.IO.StructuredStorage
{
    public class Stream : DirectoryEntry
    {
        public Stream()
        {
            type = DirectoryEntryType.Stream;
        }

        public Stream(string filePath) : this()
        {
            Load(filePath);
        }

        public Stream(string name, System.IO.Stream stream) : this()
        {
            Load(name, stream);
        }

        public Stream(string name, byte[] buffer) : this()
        {
            this.name = name;
            // The array is kept rather than copied, so later changes by the caller show in this
            // entry.
            this.buffer = buffer;
        }

        public void Load(string filePath)
        {
            FileInfo info = new FileInfo(filePath);

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // Only the file name, without its directory, becomes the entry name.
                Load(info.Name, stream);
            }
        }

        public void Load(string name, System.IO.Stream stream)
        {
            if (stream == null)
            {
                throw new System.ArgumentNullException("stream");
            }

            this.name = name;
            // The buffer is sized from the stream's Length, so the stream must report a length;
            // reading starts at its current position.
            buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
        }

        public void Load(string name, byte[] buffer)
        {
            this.name = name;
            this.buffer = buffer;
        }

        public void Save(string filePath)
        {
            // With a null or empty buffer no file is opened, so an existing file at that path is
            // left untouched.
            if (buffer != null && buffer.Length > 0 )
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Create))
                {
                    stream.Write(buffer, 0, buffer.Length);
                }
            }
            
        }

        public void Save(System.IO.Stream stream)
        {
            if (stream == null)
            {
                throw new System.ArgumentNullException("stream");
            }

            if (buffer != null && buffer.Length > 0)
            {
                stream.Write( buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Each call gives a new MemoryStream over the same array, so writes through it change
        /// Buffer; returns null when no content is loaded.
        /// </summary>
        public System.IO.Stream GetStream()
        {
            if (buffer != null)
            {
                return new MemoryStream(buffer);
            }

            return null;
        }

        public long Size
        {
            get
            {
                if (buffer != null)
                {
                    return buffer.Length;
                }

                return 0;
            }
        }

        public byte[] Buffer
        {
            get
            {
                return buffer;
            }
            set
            {
                buffer = value;
            }
        }
    }
}
