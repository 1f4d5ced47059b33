// Stand-in for FendaVel's VB6-era libraries ssDbToegang (database access) and ssDbRecordTree (recordsets):
// the SQL is handed to SQLite (Microsoft.Data.Sqlite).
using System;
using System.Collections.Generic;
using System.IO;
using CodeArchitects.VB6Library;
using Microsoft.Data.Sqlite;
using ssDbRecordTree;

namespace ssDbToegang
{
    public class clsDatabase : IDisposable
    {
        private readonly SqliteConnection varVerbinding;

        // The file must exist: opening does not create an administration.
        public clsDatabase(string parBestand)
        {
            varVerbinding = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = parBestand, Mode = SqliteOpenMode.ReadWrite }.ToString());
            varVerbinding.Open();
            prpNaamGet = Path.GetFileNameWithoutExtension(parBestand);
        }

        public string prpNaamGet { get; }

        // The first row's field (the first field unless named); the default when there is no row or the value is NULL.
        public object mtdFieldValueGet(string parSql, object parStandaard, object parVeldNaam)
        {
            clsRecordset rs = mtdRecordsetCreate(parSql);
            object waarde = rs.prpRecordsetEmpty ? null : rs.mtdRsFieldValueGet(VB6VariantMethods.IsMissing6(parVeldNaam) ? 0 : parVeldNaam);
            return waarde ?? parStandaard;
        }

        public clsRecordset mtdRecordsetCreate(string parSql)
        {
            using (SqliteCommand cmd = new SqliteCommand(parSql, varVerbinding))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                var velden = new List<string>();
                for (int i = 0; i < reader.FieldCount; i++) velden.Add(reader.GetName(i));
                var rijen = new List<object[]>();
                while (reader.Read())
                {
                    var rij = new object[reader.FieldCount];
                    reader.GetValues(rij);
                    rijen.Add(rij);
                }
                return new clsRecordset(velden, rijen);
            }
        }

        // Runs a statement with its values bound as @p0, @p1, ...
        public int mtdExecute(string parSql, params object[] parWaarden)
        {
            using (SqliteCommand cmd = new SqliteCommand(parSql, varVerbinding))
            {
                for (int i = 0; i < parWaarden.Length; i++) cmd.Parameters.AddWithValue("@p" + i, parWaarden[i] ?? DBNull.Value);
                return cmd.ExecuteNonQuery();
            }
        }

        public void Dispose() { varVerbinding.Dispose(); }
    }
}

namespace ssDbRecordTree
{
    // A read recordset: its rows are held, with a cursor over them.
    public class clsRecordset
    {
        private readonly List<string> varVelden;
        private readonly List<object[]> varRijen;
        private int varPositie;

        public clsRecordset(List<string> parVelden, List<object[]> parRijen)
        {
            varVelden = parVelden;
            varRijen = parRijen;
        }

        public bool prpRecordsetEmpty => varRijen.Count == 0;

        public bool prpRecordsetEnd => varPositie >= varRijen.Count;

        public void mtdMoveNext() { varPositie++; }

        // By field name or index; SQL NULL gives null.
        public object mtdRsFieldValueGet(object parVeld)
        {
            int index = parVeld is string naam ? varVelden.FindIndex(v => string.Equals(v, naam, StringComparison.OrdinalIgnoreCase)) : Conv.AsInt32(parVeld);
            if (index < 0) throw new ArgumentException($"Het veld {parVeld} komt niet voor in de recordset.");
            object waarde = varRijen[varPositie][index];
            return waarde is DBNull ? null : waarde;
        }
    }
}
