/*
 * Creates a mail message or an inbox message rule for a user by POSTing the object's create JSON
 * to the Graph service and building a new object from the JSON reply. Each public overload turns
 * its user argument into a UserId and passes it to one private method per kind. That method checks
 * for null, builds the URI, sends the request through SendAsync and passes failed responses to
 * OnRequestError.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents Graph API web client.
	/// </summary>
	public partial class GraphClient
	{
		/// <exception cref="System.ArgumentNullException"> Thrown when message is null. </exception>
		public async Task<Message> CreateMessage(Message message, string conversationId)
		{
			// Uses the parameterless UserId, so the URI is built from whatever Path that default
			// instance yields.
			return await CreateMessage(message, conversationId, new UserId()).ConfigureAwait(continueOnCapturedContext : false);
		}

		/// <exception cref="System.ArgumentNullException"> Thrown when message is null. </exception>
		public async Task<Message> CreateMessage(Message message, string conversationId, string userId)
		{
			return await CreateMessage(message, conversationId, new UserId(userId)).ConfigureAwait(continueOnCapturedContext : false);
		}

		/// <exception cref="System.ArgumentNullException"> Thrown when message is null. </exception>
		public async Task<Message> CreateMessage(Message message, string conversationId, UserId userId)
		{
			return await CreateMessageInternal(message, conversationId, userId).ConfigureAwait(continueOnCapturedContext : false);
		}

		/// <summary>
		/// Returns null rather than a Message when the reply parses to null, or when OnRequestError
		/// returns without throwing on a failed status.
		/// </summary>
		private async Task<Message> CreateMessageInternal(Message message, string conversationId, UserId userId)
		{
			if (message == null)
			{
				throw new ArgumentNullException(nameof(message));
			}

			// The optional id becomes a mail folder segment. With "abc" the URI ends in
			// userId.Path + "/mailFolders/abc/messages", and with null it ends in userId.Path +
			// "/messages".
			string uri = _serviceRootUrl + userId.Path + (conversationId != null ? "/mailFolders/" + conversationId : "") + "/messages";

			string messageString = message.ToCreateJson();

			Message messageResult = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
			{
				request.Content = new StringContent(messageString, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(continueOnCapturedContext : false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext : false))
						{
							// The direct cast means a top-level JSON array or plain value throws
							// InvalidCastException instead of reaching the null check below.
							JsonObject root = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

							if (root != null)
							{
								messageResult = new Message(root);
							}
						}
					}
					else
					{
						await OnRequestError(response, uri, messageString).ConfigureAwait(continueOnCapturedContext : false);
					}
				}
			}

			return messageResult;
		}

		/// <exception cref="System.ArgumentNullException"> Thrown when rule is null. </exception>
		public async Task<MessageRule> CreateMessageRule(MessageRule rule)
		{
			return await CreateMessageRule(rule, new UserId()).ConfigureAwait(continueOnCapturedContext : false);
		}

		/// <exception cref="System.ArgumentNullException"> Thrown when rule is null. </exception>
		public async Task<MessageRule> CreateMessageRule(MessageRule rule, string userId)
		{
			return await CreateMessageRule(rule, new UserId(userId)).ConfigureAwait(continueOnCapturedContext : false);
		}

		/// <exception cref="System.ArgumentNullException"> Thrown when rule is null. </exception>
		public async Task<MessageRule> CreateMessageRule(MessageRule rule, UserId userId)
		{
			return await CreateMessageRuleInternal(rule, userId).ConfigureAwait(continueOnCapturedContext : false);
		}

		/// <summary>
		/// Follows the same steps as CreateMessageInternal but with a fixed folder path, and
		/// returns null under the same conditions.
		/// </summary>
		private async Task<MessageRule> CreateMessageRuleInternal(MessageRule rule, UserId userId)
		{
			if (rule == null)
			{
				throw new ArgumentNullException(nameof(rule));
			}

			// Rules are always created under the inbox folder, whatever folder was chosen for
			// messages.
			string uri = _serviceRootUrl + userId.Path + "/mailFolders/inbox/messageRules";
			string ruleString = rule.ToCreateJson();

			MessageRule ruleResult = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
			{
				request.Content = new StringContent(ruleString, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(continueOnCapturedContext : false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext : false))
						{
							// As with messages, a non-object root throws instead of yielding null.
							JsonObject root = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

							if (root != null)
							{
								ruleResult = new MessageRule(root);
							}
						}
					}
					else
					{
						await OnRequestError(response, uri, ruleString).ConfigureAwait(continueOnCapturedContext : false);
					}
				}
			}

			return ruleResult;
		}
	}
}
