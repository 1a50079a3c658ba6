/*
 * Static helpers that run SQL against the userEnteries table through the shared
 * Global.SQLiteConnection and map rows to and from the nested UserData class. Insert and update
 * send UserData's properties as an ordered value array. Delete and count pick rows by id.
 */
using System.Collections.Generic;

namespace GarlaLix.Models
{
    public class UserDataModel
    {
        public static int InsertUserDataInfo(UserData userData)
        {
            string query = "INSERT INTO userEnteries(name,dob,birthTime,gender,city,country,longitude,longDir,latitude,latDir,timezone,active)VALUES(@Name,@Dob,@BirthTime,@Gender,@City,@Country,@Longitude,@LongDir,@Latitude,@LatDir,@Timezone,@Active);";

            // Values are bound by position, so this array's order must match the order of the @
            // placeholders in the VALUES list. Id and Num are not written, so the table must
            // supply id itself.
            return Global.SQLiteConnection.Execute(query, new object[]{ userData.Name, userData.Dob, userData.BirthTime, userData.Gender, userData.City, userData.Country, userData.Longitude, userData.LongDir, userData.Latitude, userData.LatDir, userData.Timezone, userData.Active });
        }

        public static int UpdateUserDataInfo(UserData userData)
        {
            string query = "UPDATE userEnteries SET name=@Name, dob=@Dob, birthTime=@BirthTime, gender=@Gender, city=@City, country=@Country, longitude=@Longitude, longDir=@LongDir, latitude=@Latitude, latDir=@LatDir, timezone=@Timezone, active=@Active WHERE id=@Id";

            // Id comes last because @Id is the last placeholder, in the WHERE clause. If no row
            // has that Id, nothing changes.
            return Global.SQLiteConnection.Execute(query, new object[]{ userData.Name, userData.Dob, userData.BirthTime, userData.Gender, userData.City, userData.Country, userData.Longitude, userData.LongDir, userData.Latitude, userData.LatDir, userData.Timezone, userData.Active,userData.Id});
        }

        public static List<UserData> GetUserDataInfo()
        {
            string query = "SELECT * FROM userEnteries";

            // Columns are mapped onto UserData properties by name. Num is never written by insert
            // or update.
            return Global.SQLiteConnection.Query<UserData>(query);
        }

        public static int DeleteUserInfo(int id)
        {
            string query = "DELETE FROM userEnteries WHERE id=?";
            return Global.SQLiteConnection.Execute(query, id);
        }

        public static int GetUserCount(int id)
        {
            string query = "SELECT COUNT(*) FROM userEnteries WHERE id =?";

            // Gives 0 when no row has the id, so callers can use it as an existence check.
            return Global.SQLiteConnection.ExecuteScalar<int>(query, id);
        }

        /// <summary>
        /// Row shape for userEnteries. Coordinates, dates and times are plain strings, while gender
        /// and active are bools.
        /// </summary>
        public class UserData
        {
            public int Num { get; set; }
            public int Id { get; set; }
            public string Name { get; set; }
            public string Dob { get; set; }
            public string BirthTime { get; set; }
            public bool Gender { get; set; }
            public string City { get; set; }
            public string Country { get; set; }
            public string Longitude { get; set; }
            public string LongDir { get; set; }
            public string Latitude { get; set; }
            public string LatDir { get; set; }
            public string Timezone { get; set; }
            public bool Active { get; set; }
        }
    }
}
