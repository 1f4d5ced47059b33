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
        #endregion
    }
}
