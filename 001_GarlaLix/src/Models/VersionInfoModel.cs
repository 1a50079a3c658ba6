using System;

namespace GarlaLix.Models
{
    public class VersionInfoModel
    {
        public static int InsertVersionInfo(VersionInfo versionInfo)
        {
            string query = "INSERT INTO version VALUES(@Version);";

            var result = Global.SQLiteConnection.Execute(query, new object[] { versionInfo.Version });
            return result;
        }

        public static int UpdateUserLoginInfo(VersionInfo versionInfo)
        {
            string query = null;

            query = "UPDATE version SET version=@Version";

            var result = Global.SQLiteConnection.Execute(query, new object[] { versionInfo.Version });
            return result;
        }

        public static VersionInfo GetVersionInfo()
        {
            string query = "SELECT * FROM version";

            var result = Global.SQLiteConnection.FindWithQuery<VersionInfo>(query);
            return result;

        }

        public class VersionInfo
        {
            public int Version { get; set; }
        }
    }
}
