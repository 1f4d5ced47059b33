/*
 * Builds the calendar request path, "/calendars" while Id is null, otherwise "/calendars/"
 * followed by the Id.
 */
namespace Independentsoft.Graph
{
	namespace Calendars
	{
		public class CalendarId : ResourceId
		{
			public override string Path
			{
				get
				{
					if (base.Id == null)
					{
						return "/calendars";
					}
					return "/calendars/" + base.Id;
				}
			}

			public CalendarId()
			{
			}

			public CalendarId(string id)
			{
				base.Id = id;
			}
		}
	}
}
