/*
 * Decides whether the library may run and records which edition is in use in Edition. When
 * licensed is true it only sets the licensed label; otherwise it enforces a fixed expiration date
 * and a one-month window measured from a marker file under the user's application data folder,
 * creating that file on first use.
 */
using System;
using System.IO;
internal class TrialLicense {


	private static bool licensed = true;
	private static bool skipFirstUseFile = false;
	private static DateTime expirationDate = new DateTime(2024, 3, 14);

	private static string licensedEdition = atj.qum(14818);
	private static string trialEdition = atj.qum(14742);
	private static string trialNotice = atj.qum(14679);
	private static string expiredMessage = atj.qum(14615);
	private static string firstUseFailedMessage = atj.qum(15095);
	
	internal static string Edition = "";
	
     	internal static void Check()
     	{
	    if (licensed)
	    {
		Edition = licensedEdition;
	    }
	    else
	    {	
		Edition = trialEdition;
		System.DateTime c = System.DateTime.Now;
		if (c.CompareTo(expirationDate) > 0)
		{			
		    // Past the expiration date the check throws before printing the notice or touching the
		    // marker file.
		    throw new System.ApplicationException(expiredMessage);		 					
		}
				
		Console.WriteLine(trialNotice);

		if (!skipFirstUseFile)
		{
		    string path = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + atj.qum(14821);
		    if (File.Exists(path))
		    {
			System.DateTime created = System.IO.File.GetCreationTime(path);
			System.DateTime now = System.DateTime.Now;		
			if (now.CompareTo(created.AddMonths(1)) > 0)
			{			
			    Console.Out.WriteLine(expiredMessage);
			    Console.Error.WriteLine(expiredMessage);
			    throw new System.ApplicationException(expiredMessage);		 					
			}
		    }
		    else
		    {
			try
			{
			    using (File.Create(path))
			    {
			    }
			}
			catch
			{
			    DateTime today = System.DateTime.Now;
			    // A failure to create the marker file is ignored unless today is a Tuesday within
			    // the first seven days of the month.
			    if (today.Day < 8)
			    {
				DateTime weekday = System.DateTime.Now;
				if (weekday.DayOfWeek == DayOfWeek.Tuesday)
				{
				    Console.Out.WriteLine(firstUseFailedMessage);
				    Console.Error.WriteLine(firstUseFailedMessage);
				    throw new System.ApplicationException(firstUseFailedMessage);		 					
				}
			    }
			}
		    }
		}
	    }
	}
}
