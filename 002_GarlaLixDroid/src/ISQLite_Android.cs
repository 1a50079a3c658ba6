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
        string fileName = "fortune.sqlite";
        private SQLiteConnection con;
        string copyToLocationPath;
        public SQLiteConnection GetConnectionWithCreateDatabase()
        {
            Task.Run(connectionAsync).Wait();

            con = new SQLiteConnection(copyToLocationPath, true);
            return con;
        }

        public async Task connectionAsync()
        {
            copyToLocationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileName);
            Stream input = await FileSystem.OpenAppPackageFileAsync(fileName);
            input.Dispose();
            if (!File.Exists(copyToLocationPath))
            {
                using (Stream assetStream = await FileSystem.OpenAppPackageFileAsync(fileName))
                using (var fileStream = new FileStream(copyToLocationPath, FileMode.Create, FileAccess.Write))
                {
                    await assetStream.CopyToAsync(fileStream);
                }
            }
        }
        public void CloseAppWithToast()
        {
            if (_backPressedTime + 2000 > DateTimeOffset.Now.ToUnixTimeMilliseconds())
            {
                Process.GetCurrentProcess().Kill();
            }
            else
            {
                var mainActivity = (MainActivity)Xamarin.Forms.Forms.Context;
                Toast.MakeText(mainActivity, "Press back again to exit", ToastLength.Short).Show();
            }
            _backPressedTime = DateTimeOffset.Now.ToUnixTimeMilliseconds();
        }
        public List<Country> GetCountries()
        {
            var sqlquery = "SELECT * FROM astrocountry";
            var getCityList = con.Query<Country>(sqlquery);
            return getCityList;
        }
        /// <summary>
        /// Gets the city by name.
        /// </summary>
        /// <returns>The city by name.</returns>
        /// <param name="str">string.</param>
        public GetDirection GetCityByName(string str)
        {
            var sqlquery = "SELECT id, CountryID, name,longitude,latitude,latDir,longDir,gmtdiff FROM astrocity WHERE  name Like ?";

            GetDirection getCityList = con.FindWithQuery<GetDirection>(sqlquery, "%" + str + "%");
            return getCityList;
        }
        public List<City> GetCities(int countryId)
        {
            var sqlquery = String.Format("SELECT * FROM astrocity where countryID={0}", countryId);
            var getCityList = con.Query<City>(sqlquery);
            return getCityList;
        }
        public List<Country> GetCountryList(string str)
        {
            var sqlquery = "SELECT id, name,gmtDiff FROM astrocountry WHERE name LIKE ?";
            var getCountryList = con.Query<Country>(sqlquery, str + "%");
            return getCountryList;
        }
        public List<City> GetCityList(int id)
        {
            var sqlquery = "SELECT id,name,longitude,longDir,latitude,latDir,countryID,gmtdiff FROM astrocity WHERE  countryID ='" + id.ToString() + "'";
            var getCountryList = con.Query<City>(sqlquery);
            return getCountryList;
        }
        public List<City> FindDirection(string str)
        {
            var sqlquery = "SELECT id, CountryID, name,longitude,latitude,latDir,longDir,gmtdiff FROM astrocity WHERE  name Like ?";
            var getCityList = con.Query<City>(sqlquery, "%" + str + "%");
            return getCityList;
        }


        public City GetDirectionById(int Id)
        {
            var sqlquery = "SELECT id, CountryID,name,longitude,latitude,latDir,longDir,gmtdiff FROM astrocity WHERE  id ='" + Id.ToString() + "'";
            City getCityList = con.FindWithQuery<City>(sqlquery);
            return getCityList;
        }

        string countryname;
        public string GetCountryName(int countryid)
        {
            countryname = null;
            var sqlquery = "SELECT name FROM astrocountry Where id=" + countryid.ToString();
            var data = con.Query<Country>(sqlquery);
            foreach (var d in data)
            {
                countryname = d.name;
            }
            return countryname;
        }

        public List<UserDataModel.UserData> GetUserdata()
        {
            try
            {
                var sqlquery = "SELECT * FROM UserEnteries;";
                var getData = con.Query<UserDataModel.UserData>(sqlquery);
                return getData;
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
                var getData = con.Query<DailyFortuneModel>(sqlquery);
                return getData;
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
            var deleteData = con.Execute(sqlquery);
            return deleteData;

        }
        public int InsertUserLoginInfo()
        {
            var sqlquery = "INSERT INTO UserLoginDetails(Name,EmailId,Active)VALUES(@Name,@EmailId,@Active);";
            var userData = new object[] {
                                Globals.LoginModel.Name,
                                Globals.LoginModel.EmailId,
                                Globals.LoginModel.Active
            };
            var insertUser = con.Execute(sqlquery, userData);
            return insertUser;
        }

        public int UpdateUserLoginInfo()
        {
            string sqlquery = null;

            sqlquery = "UPDATE UserLoginDetails SET Name=@Name, EmailId=@EmailId, Active=@Active";

            var userData = new object[] {
                                Globals.LoginModel.Name,
                                Globals.LoginModel.EmailId,
                                Globals.LoginModel.Active
            };

            var insertUser = con.Execute(sqlquery, userData);
            return insertUser;
        }
        public LoginModel GetUserLoginInfo()
        {
            var sqlquery = "SELECT Id, Name, EmailId, Active FROM UserLoginDetails";
            var getData = con.FindWithQuery<LoginModel>(sqlquery);
            return getData;
        }

        public bool InsertUser(DailyFortuneModel userData)
        {
            try
            {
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
        private double _backPressedTime;
    }
}
