using System;
using System.Net.Http;
using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph
{
	/// <summary>
    /// exception thrown because of an error with the graph object or operation.
    /// </summary>
	public class GraphException : Exception
    {
		internal const string badRequest = "The request URL is not valid.";

		private readonly string code;
		private readonly string message;
		private readonly string requestId;
		private readonly DateTime date;
		private readonly IList<ErrorDetail> details = new List<ErrorDetail>();
		private readonly string traceId;
		private readonly string correlationId;
		private readonly string errorUri;
		private readonly string requestUri;
		private readonly string requestBody;

		/// <summary>
		/// Code of graph error.
		/// </summary>
		public string Code
		{ 
			get{return code;}
		}

		/// <summary>
		/// A message describing the error.
		/// </summary>
		public override string Message
		{ 
			get{return message;}
		}

		/// <summary>
		/// Identifies a request within the service.
		/// </summary>
		public string RequestId
		{ 
			get{return requestId;}
		}

		/// <summary>
		/// Date and time when the error was generated.
		/// </summary>
		public DateTime Date
		{ 
			get{return date;}
		}

		/// <summary>
		/// List of error details.
		/// </summary>
		public IList<ErrorDetail> Details
		{ 
			get{return details;}
		}

		/// <summary>
		/// Identifies a request across servers within a service.
		/// </summary>
		public string TraceId
		{ 
			get{return traceId;}
		}

		/// <summary>
		/// Identifies a request across services.
		/// </summary>
		public string CorrelationId
		{ 
			get{return correlationId;}
		}

		/// <summary>
		/// URL that points to an endpoint that describes the error.
		/// </summary>
		public string ErrorUri
		{ 
			get{return errorUri;}
		}

		/// <summary>
		/// Request URI which initiated the error.
		/// </summary>
		public string RequestUri
		{ 
			get{return requestUri;}
		}

		/// <summary>
		/// Request body which initiated the error.
		/// </summary>
		public string RequestBody
		{ 
			get{return requestBody;}
		}

		/// <summary>
        /// Default constructor.
        /// </summary>
		public GraphException()
		{
		}

		/// <summary>
        /// Constructor using message information.
        /// </summary>
		public GraphException(string message) : base(message) 
		{
			this.message = message;
		}

		/// <summary>
        /// Constructor using parameters.
        /// </summary>
		public GraphException(string message, Exception innerException) : base(message, innerException) 
		{
			this.message = message;
		}

		internal GraphException(HttpResponseMessage response, JsonObject jsonObject, string baseUri, string requestBody)
		{
			if (response != null)
			{
				message = response.ReasonPhrase;
				code = response.StatusCode.ToString();
			}

			requestUri = baseUri;
			this.requestBody = requestBody;

			JsonObject errorJsonObject = jsonObject.GetObjectValue("error");
			if (errorJsonObject != null)
			{
				if (errorJsonObject.GetStringValue("code") != null)
				{
					code = errorJsonObject.GetStringValue("code");
				}

				if (errorJsonObject.GetStringValue("message") != null)
				{
					message = errorJsonObject.GetStringValue("message");
				}

				JsonObject innerErrorJsonObject = errorJsonObject.GetObjectValue("innerError");
				if (innerErrorJsonObject != null)
				{
					requestId = innerErrorJsonObject.GetStringValue("request-id");
					date = innerErrorJsonObject.GetDateTimeValue("date");
				}
				
				foreach (JsonValue item in errorJsonObject.GetArrayValues("details"))
				{
					ErrorDetail d = new ErrorDetail((JsonObject)item);
					this.Details.Add(d);
				}
			}
			else
			{
				if (jsonObject.GetStringValue("error") != null)
				{
					code = jsonObject.GetStringValue("error");
				}

				if (jsonObject.GetStringValue("message") != null)
				{
					message = jsonObject.GetStringValue("message");
				}

				traceId = jsonObject.GetStringValue("trace-id");
				correlationId = jsonObject.GetStringValue("correlation-id");
				errorUri = jsonObject.GetStringValue("error-uri");
				date = jsonObject.GetDateTimeValue("timestamp");
			}
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			if (Message != null)
			{
				return Message;
			}

			return base.ToString();
		}
	}
}
