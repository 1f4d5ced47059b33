using System;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Graph.ChangeNotifications
{
	/// <summary>
	/// Represents a ChangeNotification.</summary>
	public class ChangeNotification
	{
		/// <summary>
		/// Required. The type of change in the subscribed resource that raised the notification. Possible values are: created, updated, and deleted.
		/// </summary>
		public IList<ChangeType> ChangeTypes
		{
			get { return changeTypes; }
			internal set { changeTypes = value; }
		}

		/// <summary>
		/// Contains the clientState value originally specified when creating the subscription. This property is included when the change notification is sent from the subscription endpoint, and not included when sent to the lifecycle endpoint.
		/// </summary>
        public string ClientState
		{
			get { return clientState; }
			internal set { clientState = value; }
		}

		/// <summary>
		/// The encrypted content sent as part of the notification.
		/// </summary>
        public ChangeNotificationEncryptedContent EncryptedContent
		{
			get { return encryptedContent; }
			internal set { encryptedContent = value; }
		}

		/// <summary>
		/// Required. The unique identifier for the notification.
		/// </summary>
        public string Id
		{
			get { return id; }
			internal set { id = value; }
		}

		/// <summary>
		/// Required for a lifecycle notification. The type of lifecycle event that raised the notification. Possible values are: subscriptionRemoved, missed, reauthorizationRequired.
		/// </summary>
        public LifecycleEventType LifecycleEvent
		{
			get { return lifecycleEvent; }
			internal set { lifecycleEvent = value; }
		}

		/// <summary>
		/// Required. The URI of the resource that emitted the change notification. This URI is relative to https://graph.microsoft.com.
		/// </summary>
        public string Resource
		{
			get { return resource; }
			internal set { resource = value; }
		}

		/// <summary>
		/// Represents the content of the resource, if the notification is for a change to an existing resource. Change notifications for deleted resources do not include any resource data.
		/// </summary>
        public ResourceData ResourceData
		{
			get { return resourceData; }
			internal set { resourceData = value; }
		}

		/// <summary>
		/// The validExpirationDateTime value returned when the subscription was created or in response to a call to reauthorize the subscription.
		/// </summary>
        public DateTime SubscriptionExpirationTime
		{
			get { return subscriptionExpirationTime; }
			internal set { subscriptionExpirationTime = value; }
		}

		/// <summary>
		/// Required. The id property of the subscription that this notification corresponds to.
		/// </summary>
        public string SubscriptionId
		{
			get { return subscriptionId; }
			internal set { subscriptionId = value; }
		}

		/// <summary>
		/// Required. The unique identifier of the tenant from which the change notification originated.
		/// </summary>
        public string TenantId
		{
			get { return tenantId; }
			internal set { tenantId = value; }
		}

		private IList<ChangeType> changeTypes = new List<ChangeType>();
		private string clientState;
		private ChangeNotificationEncryptedContent encryptedContent;
		private string id;
		private LifecycleEventType lifecycleEvent = LifecycleEventType.None;
		private string resource;
		private ResourceData resourceData;
		private DateTime subscriptionExpirationTime = DateTime.MinValue;
		private string subscriptionId;
		private string tenantId;

		public ChangeNotification()
        {
        }

		public ChangeNotification(Stream stream)
		{
			Json.Parser.JsonParser parser = new Json.Parser.JsonParser(new StreamReader(stream));
			Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)parser.Parse();

			if (jsonObject != null)
			{
				Load(jsonObject);
			}
		}

		public ChangeNotification(string json)
		{
			if (!string.IsNullOrEmpty(json))
			{
				using (MemoryStream stream = new MemoryStream())
				{
					using (StreamWriter writer = new StreamWriter(stream))
					{
						writer.Write(json);
						writer.Flush();
						stream.Position = 0;

						Json.Parser.JsonParser parser = new Json.Parser.JsonParser(new StreamReader(stream));
						Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)parser.Parse();

						if (jsonObject != null)
						{
							Load(jsonObject);
						}
					}
				}
			}
		}

		private void Load(Json.Parser.JsonObject jsonObject)
		{
			foreach (Json.Parser.JsonObject childJsonObject in jsonObject.GetArrayValues("value"))
			{
				ChangeTypes = new List<ChangeType>();
				EncryptedContent = null;
				LifecycleEvent = LifecycleEventType.None;
				ResourceData = null;

				string changeTypeValue = childJsonObject.GetStringValue("changeType");

				if (!string.IsNullOrEmpty(changeTypeValue))
				{
					ChangeTypes = EnumUtil.ParseChangeTypes(changeTypeValue);
				}

				ClientState = childJsonObject.GetStringValue("clientState");

				Json.Parser.JsonObject encryptedContentJsonObject = childJsonObject.GetObjectValue("encryptedContent");

				if (encryptedContentJsonObject != null)
				{
					EncryptedContent = new ChangeNotificationEncryptedContent(encryptedContentJsonObject);
				}

				Id = childJsonObject.GetStringValue("id");

				string lifecycleEventValue = childJsonObject.GetStringValue("lifecycleEvent");

				if (!string.IsNullOrEmpty(lifecycleEventValue))
				{
					LifecycleEvent = EnumUtil.ParseLifecycleEventType(lifecycleEventValue);
				}

				Resource = childJsonObject.GetStringValue("resource");

				Json.Parser.JsonObject resourceDataJsonObject = childJsonObject.GetObjectValue("resourceData");

				if (resourceDataJsonObject != null)
				{
					ResourceData = new ResourceData(resourceDataJsonObject);
				}

				SubscriptionExpirationTime = childJsonObject.GetDateTimeValue("subscriptionExpirationDateTime");
				SubscriptionId = childJsonObject.GetStringValue("subscriptionId");
				TenantId = childJsonObject.GetStringValue("tenantId");
			}
		}

		public override string ToString()
		{
			return Id;
		}
	}
}
