/*
 * Reads and writes the applike row through Global.SQLiteConnection; Get returns the first row, or
 * null if there is none.
 */
namespace GarlaLix.Models
{
    public class ApplikeModel
    {
        public static Applike Get()
        {
            return Global.SQLiteConnection.FindWithQuery<Applike>("SELECT * FROM applike");
        }

        public static int Update(Applike applike)
        {
            // The values bind by position, so the array must list IsNeverShow, LikeCount and Id in
            // that order; the call returns the number of rows changed.
            string query = "UPDATE applike SET isNeverShow=@IsNeverShow, likeCount=@LikeCount WHERE id=@Id";
            return Global.SQLiteConnection.Execute(query, new object[] { applike.IsNeverShow, applike.LikeCount, applike.Id });
        }

        public class Applike
        {
            public int Id { get; set; }
            public bool IsNeverShow { get; set; }
            public int LikeCount { get; set; }
        }
    }
}
