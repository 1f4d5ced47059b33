using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Where a request parameter goes: into a {n} place of the URL, or into the query string.
	/// </summary>
	internal enum ParameterType
	{
		Url,
		QueryString
	}

	/// <summary>
	/// A request URL with {0}, {1}, … places for the URL parameters, in the order they are added, and a query string of the set query parameters.
	/// </summary>
	internal class RequestUrl
	{
		private readonly string format;
		private readonly IList<string> urlValues = new List<string>();
		private readonly IList<string> queryValues = new List<string>();

		public RequestUrl(string format)
		{
			this.format = format;
		}

		public void AddParameter(string name, object value, ParameterType type)
		{
			if (type == ParameterType.Url)
			{
				urlValues.Add(Uri.EscapeDataString(Convert.ToString(value, CultureInfo.InvariantCulture)));
				return;
			}

			string text = null;

			if (value is string || value is QueryOptions.ICondition)
			{
				text = value.ToString();
			}
			else if (value is QueryOptions.Search)
			{
				text = value.ToString().Substring(value.ToString().IndexOf('=') + 1);
			}
			else if (value is int)
			{
				text = (int)value > 0 ? ((int)value).ToString(CultureInfo.InvariantCulture) : null;
			}
			else if (value is IEnumerable)
			{
				List<string> items = new List<string>();

				foreach (object item in (IEnumerable)value)
				{
					items.Add(item.ToString());
				}

				text = items.Count > 0 ? String.Join(",", items) : null;
			}

			if (!String.IsNullOrEmpty(text))
			{
				queryValues.Add(name + "=" + text);
			}
		}

		public override string ToString()
		{
			string url = String.Format(CultureInfo.InvariantCulture, format, new List<string>(urlValues).ToArray());

			return queryValues.Count > 0 ? url + "?" + String.Join("&", queryValues) : url;
		}
	}
}
