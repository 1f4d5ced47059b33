using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.XPath;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Create a contact folder for a given user id and parent folder.
        /// </summary>
        /// <param name="userId">User id to use to create the contact folder</param>
        /// <param name="parentFolderId">Id of the parent folder</param>
        /// <param name="ContactFolderName">Name of the folder</param>
        /// <returns>The Contact Folder object</returns>
        public async Task<ContactFolder> CreateContactFolder(UserId userId, string parentFolderId, string ContactFolderName)
        {
            if (ContactFolderName == null)
            {
                throw new ArgumentNullException("ContactFolder");
            }

            string queryCreateUri = CreateContactFolderUri(userId, parentFolderId);
            string json = new ContactFolder(ContactFolderName).ToCreateJson();
            ContactFolder contactFolder = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, queryCreateUri))
            {
                requestMessage.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {

                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(stream));
                            JsonObject jsonObject = (JsonObject)parser.Parse();

                            if (jsonObject != null)
                            {
                                contactFolder = new ContactFolder(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(responseMessage, queryCreateUri, json).ConfigureAwait(false);
                    }
                }
            }

            return contactFolder;
        }

        /// <summary>
        /// Create a contact for a given user id and folder.
        /// </summary>
        /// <param name="userId">User id for all the contact folders</param>
        /// <param name="folderId">Folder id of the contact</param>
        /// <param name="contact">The Contact object</param>
        /// <returns>The Contact object</returns>
        public async Task<Contact> CreateContact(UserId userId, string folderId, Contact contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException("contact");
            }

            string queryCreateUri = CreateContactUri(userId, folderId);
            string json = contact.ToCreateJson();
            Contact newContact = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, queryCreateUri))
            {
                requestMessage.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {

                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(stream));
                            JsonObject jsonObject = (JsonObject)parser.Parse();

                            if (jsonObject != null)
                            {
                                newContact = new Contact(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(responseMessage, queryCreateUri, json).ConfigureAwait(false);
                    }
                }
            }

            return newContact;
        }

        /// <summary>
        /// Create an empty drive item in a given drive.
        /// </summary>
        /// <param name="driveId">Id of the drive</param>
        /// <param name="name">Name of the item</param>
        /// <returns>The DriveItem object</returns>
        public async Task<DriveItem> CreateDriveItem(string driveId, string name)
        {
            return await CreateDriveItem(driveId, (ResourceId)null, name, new byte[0]).ConfigureAwait(false);
        }

        /// <summary>
        /// Create a drive item with the given content in a given drive.
        /// </summary>
        /// <param name="driveId">Id of the drive</param>
        /// <param name="name">Name of the item</param>
        /// <param name="buffer">Content of the item</param>
        /// <returns>The DriveItem object</returns>
        public async Task<DriveItem> CreateDriveItem(string driveId, string name, byte[] buffer)
        {
            return await CreateDriveItem(driveId, (ResourceId)null, name, buffer).ConfigureAwait(false);
        }

        /// <summary>
        /// Create a drive item with the content of a stream in a given drive.
        /// </summary>
        /// <param name="driveId">Id of the drive</param>
        /// <param name="name">Name of the item</param>
        /// <param name="stream">Content of the item</param>
        /// <returns>The DriveItem object</returns>
        public async Task<DriveItem> CreateDriveItem(string driveId, string name, Stream stream)
        {
            return await CreateDriveItem(driveId, (ResourceId)null, name, stream).ConfigureAwait(false);
        }

        /// <summary>
        /// Create an empty drive item under a given parent in a given drive.
        /// </summary>
        /// <param name="driveId">Id of the drive</param>
        /// <param name="parentId">Id of the parent item</param>
        /// <param name="name">Name of the item</param>
        /// <returns>The DriveItem object</returns>
        public async Task<DriveItem> CreateDriveItem(string driveId, ResourceId parentId, string name)
        {
            return await CreateDriveItem(driveId, parentId, name, new byte[0]).ConfigureAwait(false);
        }

        /// <summary>
        /// Create a drive item with the given content under a given parent in a given drive.
        /// </summary>
        /// <param name="driveId">Id of the drive</param>
        /// <param name="parentId">Id of the parent item</param>
        /// <param name="name">Name of the item</param>
        /// <param name="buffer">Content of the item</param>
        /// <returns>The DriveItem object</returns>
        public async Task<DriveItem> CreateDriveItem(string driveId, ResourceId parentId, string name, byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                return await CreateDriveItem(driveId, parentId, name, stream).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Create a drive item with the content of a stream under a given parent in a given drive.
        /// </summary>
        /// <param name="driveId">Id of the drive</param>
        /// <param name="parentId">Id of the parent item</param>
        /// <param name="name">Name of the item</param>
        /// <param name="stream">Content of the item</param>
        /// <returns>The DriveItem object</returns>
        public async Task<DriveItem> CreateDriveItem(string driveId, ResourceId parentId, string name, Stream stream)
        {
            return await UploadDriveItem(driveId, name, stream, parentId).ConfigureAwait(false);
        }

        private string CreateContactFolderUri(UserId userId, string parentFolderId)
        {
            return _serviceRootUrl + userId.Path + "/contactFolders" + (parentFolderId != null ? "/" + parentFolderId + "/childFolders" : "");
        }

        private string CreateContactUri(UserId userId, string folderId)
        {
            return _serviceRootUrl + userId.Path + (folderId != null ? "/contactFolders/" + folderId : "") + "/contacts";
        }
    }
}
