/*
 * Keeps the program's SQLite file in the application folder; each Execute opens its own
 * connection, runs one statement without reading results, then disposes it.
 */
using System.IO;
using IpAuditor.Client.Helper;
using Microsoft.Data.Sqlite;

namespace IpAuditor.Data.Repository
{
    public static class DataBaseService
    {
        public static readonly string DataBasePath = Path.Combine(DirectoryHelper.AppDir, "reports.db");

        /// <summary>
        /// Creates the reports table, a column for each field of IpReportModel; safe to run on every start.
        /// </summary>
        public static void CreateTablesIfNotExist()
        {
            // An existing table is left as it is, even when its columns differ from these.
            Execute(@"CREATE TABLE IF NOT EXISTS IpReport (Id INTEGER PRIMARY KEY, Ip TEXT, Country TEXT,
                CountryCode TEXT, City TEXT, Score INTEGER, FloatScore REAL, Error INTEGER, Latitude REAL,
                Longitude REAL, TagsList TEXT, OpenPorts TEXT)");
        }

        public static void Execute(string sql)
        {
            // The folder is made first, because SQLite cannot create the file in a directory that
            // doesn't exist.
            Directory.CreateDirectory(DirectoryHelper.AppDir);
            using var connection = new SqliteConnection($"Data Source={DataBasePath}");
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }
    }
}
