/*
 * Holds app-wide state: the SQLite connection that every model class queries, the current fortune
 * request, and the schema upgrade. GetDatabaseVersion reads 0 when there is no version row, and
 * UpgradeDB brings the file to version 1. The connection must be set before any of these is
 * called.
 */
using SQLite;
using Xamarin.Essentials;

namespace GarlaLix.Models
{
    public static class Global
    {
        public static SQLiteConnection SQLiteConnection { get; set; }

        public static DailyFortuneModel CurrentDailyFortuneModel { get; set; }

        public static int GetDatabaseVersion()
        {
            var versionInfo = VersionInfoModel.GetVersionInfo();
            return versionInfo == null ? 0 : versionInfo.Version;
        }

        /// <summary>
        /// Version 1 adds the launch counter (applike) and the update-prompt date (appupdate), each with its one row.
        /// </summary>
        public static void UpgradeDB()
        {
            SQLiteConnection.Execute("CREATE TABLE IF NOT EXISTS applike(id INTEGER PRIMARY KEY, isNeverShow INTEGER NOT NULL DEFAULT 0, likeCount INTEGER NOT NULL DEFAULT 0);");
            // INSERT with WHERE NOT EXISTS adds row 1 only to an empty table, so running the
            // upgrade again keeps the stored counts; the Get and Update calls of the model classes
            // depend on this row.
            SQLiteConnection.Execute("INSERT INTO applike(id) SELECT 1 WHERE NOT EXISTS (SELECT 1 FROM applike);");
            SQLiteConnection.Execute("CREATE TABLE IF NOT EXISTS appupdate(id INTEGER PRIMARY KEY, showDate TEXT);");
            SQLiteConnection.Execute("INSERT INTO appupdate(id) SELECT 1 WHERE NOT EXISTS (SELECT 1 FROM appupdate);");

            var versionInfo = new VersionInfoModel.VersionInfo { Version = 1 };
            if (VersionInfoModel.GetVersionInfo() == null)
                VersionInfoModel.InsertVersionInfo(versionInfo);
            else
                VersionInfoModel.UpdateVersionInfo(versionInfo);
        }

        public static async void ObralinLink()
        {
            await Browser.OpenAsync("https://fortune-site.example/", BrowserLaunchMode.SystemPreferred);
        }
    }
}
