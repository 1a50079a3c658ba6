/*
 * Reads and writes a version table through Global.SQLiteConnection, carrying the value in
 * VersionInfo.
 */
using System;

namespace GarlaLix.Models
{
    public class VersionInfoModel
    {
        public static int InsertVersionInfo(VersionInfo versionInfo)
        {
            // Has no column list, so the table must have exactly one column to receive the value.
            string query = "INSERT INTO version VALUES(@Version);";

            return Global.SQLiteConnection.Execute(query, new object[] { versionInfo.Version });
        }

        public static int UpdateVersionInfo(VersionInfo versionInfo)
        {
            // Has no WHERE clause, so every row in the table gets the new version.
            string query = "UPDATE version SET version=@Version";

            return Global.SQLiteConnection.Execute(query, new object[] { versionInfo.Version });
        }

        public static VersionInfo GetVersionInfo()
        {
            string query = "SELECT * FROM version";

            // SELECT * has no ORDER BY, so if there are several rows, which one is returned is not
            // fixed.
            return Global.SQLiteConnection.FindWithQuery<VersionInfo>(query);
        }

        public class VersionInfo
        {
            public int Version { get; set; }
        }
    }
}
