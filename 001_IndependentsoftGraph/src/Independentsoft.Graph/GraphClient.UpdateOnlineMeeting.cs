using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// This class is used to read and modify users' mail, calendar, and other Outlook data.
	/// </summary>
	public partial class GraphClient
	{
		public async Task<MessageRule> UpdateMessageRule(MessageRule messageRule, UserId userId)
		{
			return await this.UpdateMessageRule(messageRule, (IList<string>)null, userId).ConfigureAwait(false);
		}

		public async Task<MessageRule> UpdateMessageRule(MessageRule messageRule, IList<string> properties, UserId userId)
		{
			return await this.UpdateMessageRuleCore(messageRule, properties, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Updates the properties of messageRule object.
		/// </summary>
		/// <param name="messageRule">A new message rule object.</param>
		/// <param name="properties">The properties to update</param>
		/// <param name="userId">User id</param>
		/// <returns>Updated message rule</returns>
		/// <exception cref="ArgumentNullException">messageRule is null.</exception>
		private async Task<MessageRule> UpdateMessageRuleCore(MessageRule messageRule, IList<string> properties, UserId userId)
		{
			if (messageRule == null)
			{
				throw new ArgumentNullException("item");
			}
			if (messageRule.Id == null)
			{
				throw new NullReferenceException("item.Id is required for updating");
			}
			string url = _serviceRootUrl + userId.Path + "/mailFolders/inbox/messageRules/" + messageRule.Id;
			string json = messageRule.ToUpdateJson(properties);
			MessageRule item = null;
			using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(atj.qum(15661)), url))
			{
				request.Content = new StringContent(json, this.RequestEncoding, atj.qum(20516));
				using (HttpResponseMessage response = await this.SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
							if (jsonObject != null)
							{
								item = new MessageRule(jsonObject);
							}
						}
					}
					else
					{
						await GraphClient.OnRequestError(response, url, json).ConfigureAwait(false);
					}
				}
			}
			return item;
		}

		/// <summary>
		/// Updates the properties of onlineMeeting object.
		/// </summary>
		/// <param name="onlineMeeting">A new online meeting object.</param>
		/// <returns>Updated meeting</returns>
		public async Task<OnlineMeeting> UpdateOnlineMeeting(OnlineMeeting onlineMeeting)
		{
			return await this.UpdateOnlineMeeting(onlineMeeting, (IList<string>)null, new UserId()).ConfigureAwait(false);
		}

		public async Task<OnlineMeeting> UpdateOnlineMeeting(OnlineMeeting onlineMeeting, IList<string> properties)
		{
			return await this.UpdateOnlineMeeting(onlineMeeting, properties, new UserId()).ConfigureAwait(false);
		}

		public async Task<OnlineMeeting> UpdateOnlineMeeting(OnlineMeeting onlineMeeting, string userId)
		{
			return await this.UpdateOnlineMeeting(onlineMeeting, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<OnlineMeeting> UpdateOnlineMeeting(OnlineMeeting onlineMeeting, UserId userId)
		{
			return await this.UpdateOnlineMeeting(onlineMeeting, (IList<string>)null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Updates the properties of onlineMeeting object.
		/// </summary>
		/// <param name="onlineMeeting">A new online meeting object.</param>
		/// <param name="properties">The properties to update</param>
		/// <param name="userId">User id</param>
		/// <returns>Updated meeting</returns>
		public async Task<OnlineMeeting> UpdateOnlineMeeting(OnlineMeeting onlineMeeting, IList<string> properties, UserId userId)
		{
			return await this.UpdateOnlineMeetingCore(onlineMeeting, properties, userId).ConfigureAwait(false);
		}

	}
}
