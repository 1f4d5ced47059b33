/*
 * Turns a drive id into its request path: id "abc" gives "/me/drives/abc".
 */
namespace Independentsoft.Graph.Files
{
	public class DriveId : ResourceId
	{
		public override string Path
		{
			get { return @"/me/" + "drives" + @"/" + Id; }
		}

		public DriveId(string id)
		{
			this.Id = id;
		}
	}
}
