using System;
using System.Text;
using Independentsoft.Graph;
using System.Net.Http;
using System.Net.Http.Headers;

using System.Threading.Tasks;
#if NETSTANDARD2_0
using Independentsoft.Http;
#endif
#if NETSTANDARD2_1 || NETCOREAPP3_0
#endif
#if NET6_0
#endif

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
        #region Public methods

        #region Calendar

        #region Accepted Events
        #endregion Accepted Events

        #region Tentatively Accepted Events
        #endregion Tentatively Accepted Events

        #region Declined Events

        /// <summary>
        /// Declines the invitation of the user.
        /// </summary>
        /// <param name="id">The event id.</param>
        /// <param name="sendResponse">Indicates whether a decline response should be sent to the sender and all other recipients. The default is true. </param>
        /// <param name="proposedNewTime">The proposed new meeting time. Must include a start and end time, and the start must be on or after the current date and time. The default is null.</param>
        /// <param name="userId">The user id.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when id is null.</exception>
        public async Task DeclineEvent(string id, bool sendResponse, TimeSlot proposedNewTime, Users.UserId userId)
        {
            await DeclineEvent(id, sendResponse, null, proposedNewTime, userId).ConfigureAwait(false);
        }


        /// <summary>
        /// Declines the invitation.
        /// </summary>
        /// <param name="id">The event id.</param>
        /// <param name="sendResponse">Indicates whether a decline response should be sent to the sender and all other recipients. The default is true. </param>
        /// <param name="comment">Custom text to include in the response.</param>
        /// <param name="proposedNewTime">The proposed new meeting time. Must include a start and end time, and the start must be on or after the current date and time. The default is null.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when id is null.</exception> 
        public async Task DeclineEvent(string id, bool sendResponse, string comment, TimeSlot proposedNewTime)
        {
            await DeclineEvent(id, sendResponse, comment, proposedNewTime, new Users.UserId()).ConfigureAwait(false);
        }


        /// <summary>
        /// Declines the invitation of the user.
        /// </summary>
        /// <param name="id">The event id.</param>
        /// <param name="sendResponse">Indicates whether a decline response should be sent to the sender and all other recipients. The default is true. </param>
        /// <param name="comment">Custom text to include in the response.</param>
        /// <param name="proposedNewTime">The proposed new meeting time. Must include a start and end time, and the start must be on or after the current date and time. The default is null.</param>
        /// <param name="userId">The user id.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when id is null.</exception>
        public async Task DeclineEvent(string id, bool sendResponse, string comment, TimeSlot proposedNewTime, Users.UserId userId)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            string url = _serviceRootUrl + userId.Path + "/events/" + id + "/decline";

            string parameters = "{";

            if (comment != null)
            {
                parameters += "\"comment\":\"" + EscapeJsonText(comment) + "\",";
            }

            parameters += "\"sendResponse\":" + sendResponse.ToString().ToLower() + ",";

            if (proposedNewTime != null)
            {
                parameters += "\"proposedNewTime\":" + proposedNewTime.ToCreateJson() + ",";
            }

            parameters = parameters.TrimEnd(new char[] { ',' });
            parameters += "}";

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(parameters, RequestEncoding, "application/json");
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, parameters).ConfigureAwait(false);
                    }
                }
            }
        }


        private static string EscapeJsonText(string value)
        {
            StringBuilder builder = new StringBuilder(value.Length);

            foreach (char c in value)
            {
                if (c == '"' || c == '\\')
                {
                    builder.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    builder.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    builder.Append(c);
                }
            }

            return builder.ToString();
        }


        #endregion Declined Events

        #endregion Calendar

        #region Messages
        #endregion Messages

        /// <summary>
        /// Deletes the attachment of an event or message.
        /// </summary>
        /// <param name="attachmentId">The attachments id.</param>
        /// <param name="outlookResourceId">The event or message the attachment belongs to.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when outlookResourceId is null.</exception>
        public async Task DeleteAttachment(string attachmentId, OutlookResourceId outlookResourceId)
        {
            await DeleteAttachment(attachmentId, outlookResourceId, new Users.UserId()).ConfigureAwait(false);
        }


        /// <summary>
        /// Deletes the attachment of an event or message of the specified user.
        /// </summary>
        /// <param name="attachmentId">The attachments id.</param>
        /// <param name="outlookResourceId">The event or message the attachment belongs to.</param>
        /// <param name="userPrincipalName">The user principle name.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when outlookResourceId is null.</exception>
        public async Task DeleteAttachment(string attachmentId, OutlookResourceId outlookResourceId, string userPrincipalName)
        {
            await DeleteAttachment(attachmentId, outlookResourceId, new Users.UserId(userPrincipalName)).ConfigureAwait(false);
        }


        /// <summary>
        /// Deletes the attachment of an event or message of the specified user.
        /// </summary>
        /// <param name="attachmentId">The attachments id.</param>
        /// <param name="outlookResourceId">The event or message the attachment belongs to.</param>
        /// <param name="userId">The user id.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when outlookResourceId is null.</exception>
        public async Task DeleteAttachment(string attachmentId, OutlookResourceId outlookResourceId, Users.UserId userId)
        {
            if (outlookResourceId == null)
            {
                throw new ArgumentNullException("outlookResourceId");
            }

            string url = _serviceRootUrl + userId.Path + outlookResourceId.Path + "/attachments/" + attachmentId;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
            }
        }


        #region Mail Folders
        #endregion Mail Folders

        #region Categories
        #endregion Categories

        #region Contacts
        #endregion Contacts

        #region Contact Folders
        #endregion Contact Folders

        #region Conversations
        #endregion Conversations

        #region Conversation Threads
        #endregion Conversation Threads

        #region Events
        #endregion Events

        #region Calendars
        #endregion Calendars

        #region Calendar Groups
        #endregion Calendar Groups

        #region Calendar Views
        #endregion Calendar Views
        #endregion Public methods
    }
}
