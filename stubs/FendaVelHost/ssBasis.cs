// Stand-in for FendaVel's VB6-era library ssBasis: the session, its administration and the administration's settings.
using System.Diagnostics;
using System.IO;
using CodeArchitects.VB6Library;
using ssDbToegang;

namespace ssBasis
{
    public class clsSessie
    {
        public clsAdministratie prpAdministratieGet { get; } = new clsAdministratie();
    }

    // An administration is the SQLite database <folder>/<naam>.sqlite; its database is null until it is opened.
    public class clsAdministratie
    {
        private clsDatabase varDatabase;

        public clsDatabase prpDatabaseGet => varDatabase;

        public clsInstellingen prpInstellingenGet { get; private set; }

        // The administration the host has open: its settings controller reads from it.
        public static clsAdministratie prpGeopendGet { get; private set; }

        public void mtdOpenen(string parFolder, string parNaam, bool parStil)
        {
            mtdSluiten();
            varDatabase = new clsDatabase(Path.Combine(parFolder, parNaam + ".sqlite"));
            prpInstellingenGet = new clsInstellingen();
            prpGeopendGet = this;
            if (!parStil) Trace.WriteLine($"Administratie {parNaam} geopend.");
        }

        public void mtdSluiten()
        {
            VB6SpecialMethods.SetNothing6(ref varDatabase);
            prpInstellingenGet = null;
            if (prpGeopendGet == this) prpGeopendGet = null;
        }
    }

    // The administration's settings: the gateway only hands them to the purchase order, which reads none here.
    public class clsInstellingen
    {
    }
}
