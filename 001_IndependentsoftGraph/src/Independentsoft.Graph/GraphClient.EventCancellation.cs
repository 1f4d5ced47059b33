using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Cancel the specified scheduled online meeting.
        /// </summary>
        /// <param name="id">The unique identifier of selected event. Required.</param>
        /// <returns></returns>
        public async Task CancelEvent(String id)
        {
            // With no comment and no user, a default-constructed UserId is passed instead of null.
            await CancelEvent(id, (String)null, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Cancel the specified scheduled online meeting.
        /// </summary>
        /// <param name="id">The unique identifier of selected event. Required.</param>
        /// <param name="comment">The custom message sent in the cancellation, which is included in the body of the cancellation response to the attendees. Optional.</param>
        /// <returns></returns>
        public async Task CancelEvent(String id, String comment)
        {
            await CancelEvent(id, comment, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Cancel the specified scheduled online meeting.
        /// </summary>
        /// <param name="id">The unique identifier of selected event. Required.</param>
        /// <param name="userId">Id of an Azure AD user. Required when you use application permissions (except when event is in a group calendar).</param>
        /// <returns></returns>
        public async Task CancelEvent(String id, UserId userId)
        {
            // A null comment sends the cancellation with no custom message.
            await CancelEvent(id, null, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Cancel the specified scheduled online meeting.
        /// </summary>
        /// <param name="id">The unique identifier of selected event. Required.</param>
        /// <param name="comment">The custom message sent in the cancellation, which is included in the body of the cancellation response to the attendees. Optional.</param>
        /// <param name="userId">Id of an Azure AD user.</param>
        /// <returns></returns>
        public async Task CancelEvent(String id, String comment, String userId)
        {
            // The plain string is wrapped in a UserId; how a null string is handled is up to that
            // constructor.
            await CancelEvent(id, comment, new UserId(userId)).ConfigureAwait(false);
        }
    }
}
