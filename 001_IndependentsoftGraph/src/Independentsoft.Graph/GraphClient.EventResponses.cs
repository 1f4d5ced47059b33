using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using System.Runtime.CompilerServices;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region AcceptEvent

        /// <summary>
        /// Invoke the accept action on the event. Send an acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="newBody">New body of response</param>
        public async Task AcceptEvent(string eventId, string newBody)
        {
            try
            {
                await AcceptEvent(null, null, eventId, false, newBody, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the accept action on the event. Send an acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">True if the response will be sent to the organizer</param>
        public async Task AcceptEvent(string eventId, bool sendResponse)
        {
            try
            {
                await AcceptEvent(null, null, eventId, sendResponse, null, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the accept action on the event. Send an acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">True if the response will be sent to the organizer</param>
        /// <param name="newBody">New body of response</param>
        public async Task AcceptEvent(string eventId, bool sendResponse, string newBody)
        {
            try
            {
                await AcceptEvent(null, null, eventId, sendResponse, newBody, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the accept action on the event. Send an acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task AcceptEvent(string eventId, UserId userId)
        {
            try
            {
                await AcceptEvent(null, null, eventId, false, null, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the accept action on the event. Send an acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">True if the response will be sent to the organizer</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task AcceptEvent(string eventId, bool sendResponse, UserId userId)
        {
            try
            {
                await AcceptEvent(null, null, eventId, sendResponse, null, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the accept action on the event. Send an acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">True if the response will be sent to the organizer</param>
        /// <param name="newBody">New body of response</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task AcceptEvent(string eventId, bool sendResponse, string newBody, string userId)
        {
            try
            {
                await AcceptEvent(null, null, eventId, sendResponse, newBody, new UserId(userId)).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the accept action on the event. Send an acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">True if the response will be sent to the organizer</param>
        /// <param name="newBody">New body of response</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task AcceptEvent(string eventId, bool sendResponse, string newBody, UserId userId)
        {
            try
            {
                await AcceptEvent(null, null, eventId, sendResponse, newBody, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        private async Task AcceptEvent(string accesToken, string scope, string eventId, bool sendResponse, string newBody, UserId userId)
        {
            string url = GetAcceptEventUrl(eventId, userId);
            string json = GetAcceptEventPostFormat(sendResponse, newBody);

            using (HttpResponseMessage document = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(json, RequestEncoding, "application/json") }).ConfigureAwait(false))
            {
                if ((int)document.StatusCode != 202)
                {
                    await OnRequestError(document, url, json).ConfigureAwait(false);
                }
            }
        }

        #endregion

        #region TentativelyAcceptEvent
        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        public async Task TentativelyAcceptEvent(string eventId)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, false, null, null, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="proposedNewTime">Your proposed new meeting time to reschedule the event. Set to null if you don't want to propose a new time</param>
        public async Task TentativelyAcceptEvent(string eventId, TimeSlot proposedNewTime)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, false, null, proposedNewTime, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        public async Task TentativelyAcceptEvent(string eventId, bool sendResponse)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, sendResponse, null, null, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        /// <param name="newBody">The new body of the response</param>
        public async Task TentativelyAcceptEvent(string eventId, bool sendResponse, string newBody)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, sendResponse, newBody, null, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        /// <param name="proposedNewTime">Your proposed new meeting time to reschedule the event. Set to null if you don't want to propose a new time</param>
        public async Task TentativelyAcceptEvent(string eventId, bool sendResponse, TimeSlot proposedNewTime)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, sendResponse, null, proposedNewTime, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task TentativelyAcceptEvent(string eventId, UserId userId)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, false, null, null, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="proposedNewTime">Your proposed new meeting time to reschedule the event. Set to null if you don't want to propose a new time</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task TentativelyAcceptEvent(string eventId, TimeSlot proposedNewTime, UserId userId)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, false, null, proposedNewTime, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task TentativelyAcceptEvent(string eventId, bool sendResponse, UserId userId)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, sendResponse, null, null, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        /// <param name="newBody">The new body of the response</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task TentativelyAcceptEvent(string eventId, bool sendResponse, string newBody, UserId userId)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, sendResponse, newBody, null, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        /// <param name="proposedNewTime">Your proposed new meeting time to reschedule the event. Set to null if you don't want to propose a new time</param> 
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task TentativelyAcceptEvent(string eventId, bool sendResponse, TimeSlot proposedNewTime, UserId userId)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, sendResponse, null, proposedNewTime, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        /// <param name="newBody">The new body of the response</param>
        /// <param name="proposedNewTime">Your proposed new meeting time to reschedule the event. Set to null if you don't want to propose a new time</param>
        public async Task TentativelyAcceptEvent(string eventId, bool sendResponse, string newBody, TimeSlot proposedNewTime)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, sendResponse, newBody, proposedNewTime, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the tentativelyAccept action on the event. Send a tentative acceptance to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        /// <param name="newBody">The new body of the response</param>
        /// <param name="proposedNewTime">Your proposed new meeting time to reschedule the event. Set to null if you don't want to propose a new time</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task TentativelyAcceptEvent(string eventId, bool sendResponse, string newBody, TimeSlot proposedNewTime, UserId userId)
        {
            try
            {
                await TentativelyAcceptEvent(null, null, eventId, sendResponse, newBody, proposedNewTime, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        private async Task TentativelyAcceptEvent(string accesToken, string scope, string eventId, bool sendResponse, string newBody, TimeSlot proposedNewTime, UserId userId)
        {
            string url = GetTentativelyAcceptEventUrl(eventId, userId);
            string json = GetTentativelyAcceptEventPostFormat(sendResponse, newBody, proposedNewTime);

            using (HttpResponseMessage document = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(json, RequestEncoding, "application/json") }).ConfigureAwait(false))
            {
                if ((int)document.StatusCode != 202)
                {
                    await OnRequestError(document, url, json).ConfigureAwait(false);
                }
            }
        }
        #endregion

        #region DeclineEvent

        /// <summary>
        /// Invoke the decline action on the event. Send a decline to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        public async Task DeclineEvent(string eventId)
        {
            try
            {
                await DeclineEvent(null, null, eventId, false, null, null, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the decline action on the event. Send a decline to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="proposedNewTime">Your proposed new meeting time</param>
        public async Task DeclineEvent(string eventId, TimeSlot proposedNewTime)
        {
            try
            {
                await DeclineEvent(null, null, eventId, false, null, proposedNewTime, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the decline action on the event. Send a decline to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        public async Task DeclineEvent(string eventId, bool sendResponse)
        {
            try
            {
                await DeclineEvent(null, null, eventId, sendResponse, null, null, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the decline action on the event. Send a decline to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        /// <param name="newBody">New body of response</param>
        public async Task DeclineEvent(string eventId, bool sendResponse, string newBody)
        {
            try
            {
                await DeclineEvent(null, null, eventId, sendResponse, newBody, null, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the decline action on the event. Send a decline to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        /// <param name="proposedNewTime">Your proposed new meeting time</param>
        public async Task DeclineEvent(string eventId, bool sendResponse, TimeSlot proposedNewTime)
        {
            try
            {
                await DeclineEvent(null, null, eventId, sendResponse, null, proposedNewTime, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the decline action on the event. Send a decline to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task DeclineEvent(string eventId, UserId userId)
        {
            try
            {
                await DeclineEvent(null, null, eventId, false, null, null, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the decline action on the event. Send a decline to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="proposedNewTime">Your proposed new meeting time</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task DeclineEvent(string eventId, TimeSlot proposedNewTime, UserId userId)
        {
            try
            {
                await DeclineEvent(null, null, eventId, false, null, proposedNewTime, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the decline action on the event. Send a decline to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task DeclineEvent(string eventId, bool sendResponse, UserId userId)
        {
            try
            {
                await DeclineEvent(null, null, eventId, sendResponse, null, null, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Invoke the decline action on the event. Send a decline to any action defined in the meeting request.
        /// </summary>
        /// <param name="eventId">Unique identifier of event</param>
        /// <param name="sendResponse">Set to true to send a response to the organizer</param>
        /// <param name="newBody">New body of response</param>
        /// <param name="userId">UserId of the user who has the event</param>
        public async Task DeclineEvent(string eventId, bool sendResponse, string newBody, UserId userId)
        {
            try
            {
                await DeclineEvent(null, null, eventId, sendResponse, newBody, null, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new GraphException(ex.Message, ex);
            }
        }

        private async Task DeclineEvent(string accesToken, string scope, string eventId, bool sendResponse, string newBody, TimeSlot proposedNewTime, UserId userId)
        {
            string url = GetDeclineEventUrl(eventId, userId);
            string json = GetDeclineEventPostFormat(sendResponse, newBody, proposedNewTime);

            using (HttpResponseMessage document = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(json, RequestEncoding, "application/json") }).ConfigureAwait(false))
            {
                if ((int)document.StatusCode != 202)
                {
                    await OnRequestError(document, url, json).ConfigureAwait(false);
                }
            }
        }

        #endregion
    }
}
