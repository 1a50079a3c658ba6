/*
 * Declares operations on a local SQLite database: getting a connection that also creates the
 * database, and looking up countries, cities and directions. It also covers adding, updating,
 * deleting and reading users, storing and reading login info, and CloseAppWithToast. InsertUser
 * and UpdateUser report success as a bool, while DeleteUser returns an int.
 */
using System.Collections.Generic;
using GarlaLix.Models;
using SQLite;

namespace GarlaLix
{
    public interface ISQLite
    {
        SQLiteConnection GetConnectionWithCreateDatabase();
        List<Country> GetCountries();
        List<City> GetCities(int id);
        GetDirection GetCityByName(string str);
        List<DailyFortuneModel> GetUser();
        List<UserDataModel.UserData> GetUserdata();
        List<Country> GetCountryList(string str);
        List<City> GetCityList(int id);
        List<City> FindDirection(string str);
        City GetDirectionById(int Id);
        string GetCountryName(int id);
        bool InsertUser(DailyFortuneModel userData);
        bool UpdateUser(DailyFortuneModel userData);
        int DeleteUser(int id);
        int InsertUserLoginInfo();
        int UpdateUserLoginInfo();
        LoginModel GetUserLoginInfo();
        void CloseAppWithToast();
    }
}
