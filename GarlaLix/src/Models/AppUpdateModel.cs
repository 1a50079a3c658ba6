/*
 * Reads and writes the appupdate row through Global.SQLiteConnection; Get returns the first row,
 * or null if there is none.
 */
namespace GarlaLix.Models
{
    public class AppUpdateModel
    {
        public static AppUpdate Get()
        {
            return Global.SQLiteConnection.FindWithQuery<AppUpdate>("SELECT * FROM appupdate");
        }

        public static int Update(AppUpdate appUpdate)
        {
            // The arguments bind by position, so the array order must follow the SQL: ShowDate
            // first, then Id; the call returns the number of rows changed.
            string query = "UPDATE appupdate SET showDate=@ShowDate WHERE id=@Id";
            return Global.SQLiteConnection.Execute(query, new object[] { appUpdate.ShowDate, appUpdate.Id });
        }

        public class AppUpdate
        {
            public int Id { get; set; }
            public string ShowDate { get; set; }
        }
    }
}
