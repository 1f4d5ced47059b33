/*
 * Builds the calendar group request path: the collection path while Id is null, otherwise that
 * path with the Id appended.
 */
namespace Independentsoft.Graph
{
	namespace Calendars
	{
		public class CalendarGroupId : ResourceId
		{
			public override string Path
			{
				get
				{
					if (base.Id == null)
					{
						return "/calendarGroups";
					}
					return "/calendarGroups/" + base.Id;
				}
			}

			public CalendarGroupId()
			{
			}

			public CalendarGroupId(string id)
			{
				base.Id = id;
			}
		}
	}
}
