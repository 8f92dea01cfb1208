using IpAuditor.Data.Repository;

namespace IpAuditor.Client.Services.Repositories
{
    public static class ReportGridSettingsRepository
    {
        /// <summary>
        /// Creates the table of ReportGridSettings, the column order as text; safe to run on every start.
        /// </summary>
        public static void CreateTableIfNotExists()
        {
            DataBaseService.Execute("CREATE TABLE IF NOT EXISTS ReportGridSettings (Id INTEGER PRIMARY KEY, ColumnOrder TEXT)");
        }
    }
}
