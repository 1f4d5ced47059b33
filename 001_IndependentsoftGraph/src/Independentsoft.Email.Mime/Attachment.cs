/*
 * Holds an email attachment as an in-memory byte array, together with MIME header values: content
 * type, ID, location, description and disposition. Data comes in through the constructors or Open,
 * which read a file or stream completely into memory. The file-path overload also records the
 * file's name. When a name is already set as a stream is read, a "name" parameter is added to the
 * disposition, so the name must be assigned before reading for that parameter to appear. Save,
 * GetStream and GetBytes hand the same buffer back out, and GetFileName builds a
 * filesystem-friendly name from the stored one.
 */
using System;
using System.IO;

namespace Independentsoft.Email.Mime
{
    public class Attachment
    {
        private string name;
        private byte[] data;

        /// <summary>
        /// Stays text/plain until a caller sets another type; nothing in this class infers the type
        /// from the data.
        /// </summary>
        private ContentType contentType = new ContentType("text", "plain");
        private string contentID;
        private string contentLocation;
        private string contentDescription;
        /// <summary>
        /// Each instance gets its own attachment-type disposition, and Open adds to that object's
        /// parameter list.
        /// </summary>
        private ContentDisposition contentDisposition = new ContentDisposition(ContentDispositionType.Attachment);
               
        #region Public Constructors
        
        public Attachment()
        {           
        }
        
        public Attachment(string filePath) : this()
        {          
            this.Open(filePath);
        }
             
        public Attachment(Stream stream) : this()
        {
            this.Open(stream);
        }
        
        /// <summary>
        /// Stores the caller's array reference as is, so later changes to that array show up in the
        /// attachment; no disposition parameter is added on this path.
        /// </summary>
        public Attachment(byte[] buffer) : this()
        {
            this.data = buffer;
        }

        public Attachment(Stream stream, string name) : this()
        {
            // The name is set before Open so that Open finds it and adds it as the disposition's
            // "name" parameter.
            this.name = name;

            this.Open(stream);
        }
        
        public Attachment(byte[] buffer, string name) : this()
        {
            this.data = buffer;
            this.name = name;
        }
        
        #endregion

        /// <summary>
        /// Gets or sets name of file.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets content type.
        /// </summary>
        public ContentType ContentType
        {
            get
            {
                return this.contentType;
            }
            set
            {
                this.contentType = value;
            }
        }

        /// <summary>
        /// Gets or sets content ID.
        /// </summary>
        public string ContentID
        {
            get
            {
                return this.contentID;
            }
            set
            {
                this.contentID = value;
            }
        }

        /// <summary>
        /// Gets or sets content location.
        /// </summary>
        public string ContentLocation
        {
            get
            {
                return this.contentLocation;
            }
            set
            {
                this.contentLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets content description.
        /// </summary>
        public string ContentDescription
        {
            get
            {
                return this.contentDescription;
            }
            set
            {
                this.contentDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets content disposition.
        /// </summary>
        public ContentDisposition ContentDisposition
        {
            get
            {
                return this.contentDisposition;
            }
            set
            {
                this.contentDisposition = value;
            }
        }

        public void Open(string filePath)
        {
            // FileInfo.Name keeps only the last path segment, so a path ending in "docs\a.pdf"
            // yields "a.pdf".
            FileInfo fileInfo = new FileInfo(filePath);
            this.name = fileInfo.Name;

            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Open(fileStream);
            }
        }

        private void Open(Stream inputStream)
        {

            // Copies in 32 KB chunks until Read returns 0, starting from the stream's current
            // position; the input stream is read to its end but not disposed here.
            byte[] buffer = new byte[32768];

            int count = -1;

            using (MemoryStream outputStream = new MemoryStream())
            {
                while ((count = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    outputStream.Write(buffer, 0, count);
                }

                this.data = outputStream.ToArray();
            }
                                  
            // Each call appends another parameter, so opening twice on a named instance leaves two
            // "name" parameters.
            if (this.name != null)
            {
                Parameter parameter = new Parameter("name", this.name);
                this.contentDisposition.Parameters.Add(parameter);
            }
        }

        public void Save(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // With no data loaded, nothing is written and no error is raised.
            if (this.data != null)
            {
                stream.Write(this.data, 0, this.data.Length);
            }
        }

        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        public void Save(string filePath, bool overwrite)
        {
            // CreateNew throws if the file already exists; overwrite switches to Create, which
            // truncates an existing file.
            FileMode fileMode = FileMode.CreateNew;

            if (overwrite)
            {
                fileMode = FileMode.Create;
            }

            using (FileStream fileStream = new FileStream(filePath, fileMode, FileAccess.Write))
            {
                Save(fileStream);
            }
        }
                      
        public Stream GetStream()
        {
            if (this.data != null)
            {
                // Each call returns a new stream over the shared array, positioned at 0; null is
                // returned when there is no data.
                return new MemoryStream(this.data);
            }

            return null;
        }

        public byte[] GetBytes()
        {
            return this.data;
        }
         
        public string GetFileName()
        {                                  
            string localFilename = this.name;
            if(localFilename == null)
            {
                // Without a name, a random number is appended, so repeated calls give different
                // results.
                return "unknown" + (new Random()).Next();
            }

            // Characters are removed, not replaced, so "a:b?.txt" becomes "ab.txt"; a name made
            // only of these characters ends up empty.
            string newName = localFilename.Replace("*", "");
            newName = newName.Replace("\\", "");
            newName = newName.Replace("/", "");
            newName = newName.Replace(":", "");
            newName = newName.Replace("?", "");
            newName = newName.Replace("\t", "");
            newName = newName.Replace("|", "");
            newName = newName.Replace(">", "");
            newName = newName.Replace("<", "");
            newName = newName.Replace("\"", "");
            newName = newName.Replace("'", "");
            newName = newName.Replace("#", "");

            // Names longer than 128 characters are cut to 128. The text from the last dot is
            // re-appended only when that dot lies past index 124. For a 200-character name with
            // ".pdf" at index 196, the result is the first 128 characters plus ".pdf", 132
            // characters in all. With no dot, LastIndexOf gives -1 and nothing is appended.
            if(newName.Length > 128)
            {
                int extensionIndex = newName.LastIndexOf(".");
                string extenstion = "";

                if(extensionIndex > 124)
                {
                    extenstion = newName.Substring(extensionIndex );
                }
                                
                newName = newName.Substring(0, 128) + extenstion;
            }
                        
            return newName;
        }

        public override string ToString()
        {
            // Returns null when no name has been set.
            return this.name;
        }
    }
}
