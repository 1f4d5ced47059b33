using Independentsoft.Graph.Users;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents client that establishes a connection to MS Graph API service.
    /// </summary>
    public partial class GraphClient
    {
        #region AcceptEvent
        /// <summary>
        /// Accept an event.
        /// </summary>
        /// <param name="eventId">Event id. Required.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task AcceptEvent(string eventId)
        {
            await InvokeEventInvitationResponse(eventId, null, null, null, AcceptConstant).ConfigureAwait(false);
        }
        #endregion

        #region CancelEvent
        /// <summary>
        /// Cancel an event.
        /// </summary>
        /// <param name="eventId">Event id. Required.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task CancelEvent(string eventId)
        {
            await InvokeEventInvitationResponse(eventId, null, null, null, CancelConstant).ConfigureAwait(false);
        }

        /// <summary>
        /// Cancel an event.
        /// </summary>
        /// <param name="eventId">Event id. Required.</param>
        /// <param name="newBody">Item body.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task CancelEvent(string eventId, string newBody)
        {
            await InvokeEventInvitationResponse(eventId, null, newBody, null, CancelConstant).ConfigureAwait(false);
        }

        /// <summary>
        /// Cancel an event.
        /// </summary>
        /// <param name="eventId">Event id. Required.</param>
        /// <param name="userId">User id.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task CancelEvent(string eventId, UserId userId)
        {
            await InvokeEventInvitationResponse(eventId, null, null, userId, CancelConstant).ConfigureAwait(false);
        }

        /// <summary>
        /// Cancel an event.
        /// </summary>
        /// <param name="eventId">Event id. Required.</param>
        /// <param name="newBody">Item body.</param>
        /// <param name="userId">User id.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task CancelEvent(string eventId, string newBody, string userId)
        {
            await InvokeEventInvitationResponse(eventId, null, newBody, new UserId(userId), CancelConstant).ConfigureAwait(false);
        }

        /// <summary>
        /// Cancel an event.
        /// </summary>
        /// <param name="eventId">Event id. Required.</param>
        /// <param name="newBody">Item body.</param>
        /// <param name="userId">User id.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task CancelEvent(string eventId, string newBody, UserId userId)
        {
            await InvokeEventInvitationResponse(eventId, null, newBody, userId, CancelConstant).ConfigureAwait(false);
        }
        #endregion


        #region ForwardEvent
        /// <summary>
        /// Forward an event as an attachment to specified recipients.
        /// </summary>
        /// <param name="eventId">Event id. Required.</param>
        /// <param name="toRecipients">To recipients. Required.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task ForwardEvent(string eventId, IList<EmailAddress> toRecipients)
        {
            await InvokeForwardEvent(eventId, toRecipients, null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Forward an event as an attachment to specified recipients.
        /// </summary>
        /// <param name="eventId">Event id. Required.</param>
        /// <param name="toRecipients">To recipients. Required.</param>
        /// <param name="newBody">Item body.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task ForwardEvent(string eventId, IList<EmailAddress> toRecipients, string newBody)
        {
            await InvokeForwardEvent(eventId, toRecipients, newBody, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Forward an event as an attachment to specified recipients.
        /// </summary>
        /// <param name="eventId">Event id. Required.</param>
        /// <param name="toRecipients">To recipients. Required.</param>
        /// <param name="userId">User id.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task ForwardEvent(string eventId, IList<EmailAddress> toRecipients, UserId userId)
        {
            await InvokeForwardEvent(eventId, toRecipients, null, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Forward an event as an attachment to specified recipients.
        /// </summary>
        /// <param name="eventId">Event id. Required.</param>
        /// <param name="toRecipients">To recipients. Required.</param>
        /// <param name="newBody">Item body.</param>
        /// <param name="userId">User id.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task ForwardEvent(string eventId, IList<EmailAddress> toRecipients, string newBody, string userId)
        {
            await InvokeForwardEvent(eventId, toRecipients, newBody, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Forward an event as an attachment to specified recipients.
        /// </summary>
        /// <param name="eventId">Event id. Required.</param>
        /// <param name="toRecipients">To recipients. Required.</param>
        /// <param name="newBody">Item body.</param>
        /// <param name="userId">User id.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task ForwardEvent(string eventId, IList<EmailAddress> toRecipients, string newBody, UserId userId)
        {
            await InvokeForwardEvent(eventId, toRecipients, newBody, userId).ConfigureAwait(false);
        }
        #endregion
    }
}
