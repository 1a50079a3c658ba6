/*
 * Android implementation of the ISQLite service, registered with Xamarin.Forms through the
 * assembly-level Dependency attribute. GetConnectionWithCreateDatabase copies a bundled SQLite
 * file into the app's personal folder if it is not there yet, then opens a connection kept in the
 * con field. Every query method uses that shared connection, so GetConnectionWithCreateDatabase
 * must run first or they fail on a null connection. The methods read country and city lookup
 * tables, and read and write user entries and login details. Some methods report exceptions to App
 * Center Crashes and return null or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarlaLix.Droid;
using SQLite;
using Xamarin.Forms;
using GarlaLix.Models;
using GarlaLix.Classes;
using Xamarin.Essentials;
using Android.Widget;
using System.Diagnostics;
using Android.App;
using System.IO;
[assembly: Xamarin.Forms.Dependency(typeof(ISQLite_Android))]

namespace GarlaLix.Droid
{
    public class ISQLite_Android : ISQLite
    {
        /// <summary>
        /// Serves as both the packaged asset name and the file name of the local copy.
        /// </summary>
        string fileName = "fortune.sqlite";
        /// <summary>
        /// Null until GetConnectionWithCreateDatabase runs; shared by all query methods.
        /// </summary>
        private SQLiteConnection con;
        string copyToLocationPath;
        public SQLiteConnection GetConnectionWithCreateDatabase()
        {
            // Blocks the caller until the copy finishes. Task.Run moves the awaits onto the thread
            // pool, so they do not need the caller's thread to resume.
            Task.Run(CopyDatabaseAsync).Wait();

            // The second argument makes sqlite-net store DateTime values as ticks.
            con = new SQLiteConnection(copyToLocationPath, true);
            return con;
        }

        public async Task CopyDatabaseAsync()
        {
            copyToLocationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileName);
            // Opens the asset only to dispose it. A missing asset throws here, before the local
            // file is checked.
            Stream input = await FileSystem.OpenAppPackageFileAsync(fileName);
            input.Dispose();
            // The copy happens only when no local file exists, so an existing database and its
            // stored rows are kept.
            if (!File.Exists(copyToLocationPath))
            {
                using (Stream assetStream = await FileSystem.OpenAppPackageFileAsync(fileName))
                using (var fileStream = new FileStream(copyToLocationPath, FileMode.Create, FileAccess.Write))
                {
                    await assetStream.CopyToAsync(fileStream);
                }
            }
        }
        /// <summary>
        /// Exits on a second back press within 2000 ms. For example, a press at 10000 ms shows the
        /// toast and stores 10000. A press at 11500 kills the process, because 12000 &gt; 11500. A
        /// press at 12500 would only show the toast again.
        /// </summary>
        public void CloseAppWithToast()
        {
            if (_backPressedTime + 2000 > DateTimeOffset.Now.ToUnixTimeMilliseconds())
            {
                Process.GetCurrentProcess().Kill();
            }
            else
            {
                // Throws InvalidCastException if Forms.Context is not a MainActivity.
                var mainActivity = (MainActivity)Xamarin.Forms.Forms.Context;
                Toast.MakeText(mainActivity, "Press back again to exit", ToastLength.Short).Show();
            }
            // Runs in both branches, so each press restarts the two-second window.
            _backPressedTime = DateTimeOffset.Now.ToUnixTimeMilliseconds();
        }
        public List<Country> GetCountries()
        {
            var sqlquery = "SELECT * FROM astrocountry";
            return con.Query<Country>(sqlquery);
        }
        /// <summary>
        /// Gets the city by name.
        /// </summary>
        /// <returns>The city by name.</returns>
        /// <param name="str">string.</param>
        public GetDirection GetCityByName(string str)
        {
            var sqlquery = "SELECT id, CountryID, name,longitude,latitude,latDir,longDir,gmtdiff FROM astrocity WHERE  name Like ?";

            // Matches the text anywhere in the name. FindWithQuery returns only the first matching
            // row, or null if none match.
            return con.FindWithQuery<GetDirection>(sqlquery, "%" + str + "%");
        }
        public List<City> GetCities(int countryId)
        {
            // countryId is an int, so only digits can enter the query text.
            var sqlquery = String.Format("SELECT * FROM astrocity where countryID={0}", countryId);
            return con.Query<City>(sqlquery);
        }
        public List<Country> GetCountryList(string str)
        {
            var sqlquery = "SELECT id, name,gmtDiff FROM astrocountry WHERE name LIKE ?";
            // Prefix match only: "In" matches "India" but not "Bolivia".
            return con.Query<Country>(sqlquery, str + "%");
        }
        public List<City> GetCityList(int id)
        {
            var sqlquery = "SELECT id,name,longitude,longDir,latitude,latDir,countryID,gmtdiff FROM astrocity WHERE  countryID ='" + id.ToString() + "'";
            return con.Query<City>(sqlquery);
        }
        public List<City> FindDirection(string str)
        {
            var sqlquery = "SELECT id, CountryID, name,longitude,latitude,latDir,longDir,gmtdiff FROM astrocity WHERE  name Like ?";
            // Same query as GetCityByName, but returns every match rather than the first.
            return con.Query<City>(sqlquery, "%" + str + "%");
        }


        public City GetDirectionById(int Id)
        {
            var sqlquery = "SELECT id, CountryID,name,longitude,latitude,latDir,longDir,gmtdiff FROM astrocity WHERE  id ='" + Id.ToString() + "'";
            return con.FindWithQuery<City>(sqlquery);
        }

        string countryname;
        public string GetCountryName(int countryid)
        {
            // Reset so an unknown id returns null instead of the previous call's result. If
            // several rows match, the loop keeps the last name.
            countryname = null;
            var sqlquery = "SELECT name FROM astrocountry Where id=" + countryid.ToString();
            var data = con.Query<Country>(sqlquery);
            foreach (var d in data)
            {
                countryname = d.name;
            }
            return countryname;
        }

        /// <summary>
        /// Reads the same table as GetUser but maps it to a different model. On an exception it
        /// returns null, so callers must check for null.
        /// </summary>
        public List<UserDataModel.UserData> GetUserdata()
        {
            try
            {
                var sqlquery = "SELECT * FROM UserEnteries;";
                return con.Query<UserDataModel.UserData>(sqlquery);
            }
            catch (Exception exception)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(exception);
                return null;
            }
        }

        public List<DailyFortuneModel> GetUser()
        {
            try
            {
                var sqlquery = "SELECT * FROM UserEnteries;";
                return con.Query<DailyFortuneModel>(sqlquery);
            }
            catch (Exception exception)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(exception);
                return null;
            }
        }

        public int DeleteUser(int id)
        {
            var sqlquery = "DELETE FROM userenteries WHERE id=" + id.ToString();
            // Returns the number of rows deleted, which is 0 when no row has that id.
            return con.Execute(sqlquery);
        }
        public int InsertUserLoginInfo()
        {
            // sqlite-net binds the array values by position. The array order must match the order
            // in which the placeholders appear.
            var sqlquery = "INSERT INTO UserLoginDetails(Name,EmailId,Active)VALUES(@Name,@EmailId,@Active);";
            var loginData = new object[] {
                                Globals.LoginModel.Name,
                                Globals.LoginModel.EmailId,
                                Globals.LoginModel.Active
            };
            return con.Execute(sqlquery, loginData);
        }

        public int UpdateUserLoginInfo()
        {
            // Has no WHERE clause, so every row in UserLoginDetails receives these values.
            string sqlquery = "UPDATE UserLoginDetails SET Name=@Name, EmailId=@EmailId, Active=@Active";

            var loginData = new object[] {
                                Globals.LoginModel.Name,
                                Globals.LoginModel.EmailId,
                                Globals.LoginModel.Active
            };

            return con.Execute(sqlquery, loginData);
        }
        public LoginModel GetUserLoginInfo()
        {
            var sqlquery = "SELECT Id, Name, EmailId, Active FROM UserLoginDetails";
            // Returns the first row, or null when the table is empty.
            return con.FindWithQuery<LoginModel>(sqlquery);
        }

        public bool InsertUser(DailyFortuneModel userData)
        {
            try
            {
                // The twelve values are bound by position, so the param array must keep the column
                // order of this statement.
                var sqlquery = "INSERT INTO UserEnteries(Name,Dob,BirthTime,Gender,City,Country,Longitude,LongDir,Latitude,LatDir,Timezone,Active)VALUES(@Name,@Dob,@BirthTime,@Gender,@City,@Country,@Longitude,@LongDir,@Latitude,@LatDir,@Timezone,@Active);";
                object[] param = new object[] {
                       userData.Name,
                       userData.Dob,
                       userData.BirthTime,
                       userData.Gender,
                       userData.City,
                       userData.Country,
                       userData.Longitude,
                       userData.LongDir,
                       userData.Latitude,
                       userData.LatDir,
                       userData.Timezone,
                       userData.Active
            };
                // The affected-row count is discarded. True means only that no exception occurred.
                con.Execute(sqlquery, param);
                return true;
            }
            catch (Exception exception)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(exception);
                return false;
            }
        }
        public bool UpdateUser(DailyFortuneModel userData)
        {
            try
            {
                // The Id is written into the statement text, while the other values are bound by
                // position. The method returns true even if no row has that Id.
                var sqlquery = "UPDATE UserEnteries SET Name=@Name,Dob=@Dob,BirthTime=@BirthTime,Gender=@Gender,City=@City,Country=@Country,Longitude=@Longitude,LongDir=@LongDir,Latitude=@Latitude,LatDir=@LatDir,Timezone=@Timezone,Active=@Active WHERE Id='" + userData.Id.ToString() + "'";
                object[] param = new object[] {
                               userData.Name,
                               userData.Dob,
                               userData.BirthTime,
                               userData.Gender,
                               userData.City,
                               userData.Country,
                               userData.Longitude,
                               userData.LongDir,
                               userData.Latitude,
                               userData.LatDir,
                               userData.Timezone,
                               userData.Active
                    };
                con.Execute(sqlquery, param);
                return true;
            }
            catch (Exception exception)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(exception);
                return false;
            }
        }
        /// <summary>
        /// Holds Unix time in milliseconds. It starts at 0, so the first press always shows the
        /// toast.
        /// </summary>
        private double _backPressedTime;
    }
}
