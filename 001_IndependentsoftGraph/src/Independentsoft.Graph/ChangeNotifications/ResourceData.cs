using Independentsoft.Graph.Contacts;

namespace Independentsoft.Graph.ChangeNotifications
{
	/// <summary>
	/// Represents a ResourceData.</summary>
	public class ResourceData
	{
		/// <summary>
		/// Required. The unique identifier of the resource that is the subject of the change notification.
		/// </summary>
        public string Id
		{
			get { return id; }			
		}

		private readonly string id;

		/// <summary>
		/// Required. The OData entity type of the resource that is the subject of the change notification.
		/// </summary>
        public string ODataType
		{
			get { return odataType; }			
		}

		private readonly string odataType;

		/// <summary>
		/// Required. If the subscription's includeResourceData property is true, returns the path to the resource.
		/// </summary>
        public string ODataId
		{
			get { return odataId; }			
		}

		private readonly string odataId;

		/// <summary>
		/// Required. If the subscription's includeResourceData property is true, returns the tag of the resource.
		/// </summary>
        public string ODataEtag
		{
			get { return odataEtag; }			
		}

		private readonly string odataEtag;

		public ResourceData()
        {
        }

		internal ResourceData(Json.Parser.JsonObject jsonObject)
		{
			id = jsonObject.GetStringValue("id");
			odataType = jsonObject.GetStringValue("@odata.type");
			odataId = jsonObject.GetStringValue("@odata.id");
			odataEtag = jsonObject.GetStringValue("@odata.etag");
		}

		public override string ToString()
		{
			return Id;
		}
	}
}
