/*
 * Checks the app's ISQLite service in one test. It first runs country and city lookups against the
 * data the app starts with, then saves, reads, updates and deletes a birth-data record, then
 * drives the login-info row through Globals.LoginModel. All steps share one database, so their
 * order matters: the record must be read back before it is updated, and the login row must be
 * absent before it is inserted.
 */
using System.Linq;
using GarlaLix.Classes;
using GarlaLix.Models;
using Xamarin.Forms;
using Xunit;

namespace GarlaLix.Tests
{
    public class IsqliteTests
    {
        [Fact]
        public void TheCallsAnswerFromTheAppsDatabase()
        {
            TestPhone.StartNew();
            var db = DependencyService.Get<ISQLite>();

            // The expected lists fix the stored order, which is not alphabetical. GetCountryList
            // narrows by the text given, so "Uni" yields two countries and "United S" exactly one.
            Assert.Equal(new[] { "India", "United Kingdom", "United States", "Australia", "Japan" }, db.GetCountries().Select(c => c.name));
            Assert.Equal(new[] { "United Kingdom", "United States" }, db.GetCountryList("Uni").Select(c => c.name));
            Assert.Equal("-05.00", db.GetCountryList("United S").Single().gmtDiff);
            Assert.Equal("Australia", db.GetCountryName(4));
            Assert.Equal(new[] { "New Delhi", "Mumbai", "Kolkata" }, db.GetCities(1).Select(c => c.Name));
            Assert.Equal(new[] { "New York", "Los Angeles" }, db.GetCityList(3).Select(c => c.Name));
            Assert.Equal(new[] { "New Delhi", "New York" }, db.FindDirection("new").Select(c => c.Name));
            // GetCityByName ignores case, so "KOLK" finds Kolkata. Fields flattens a City into
            // seven strings so that one Equal checks all of it. A southern latitude is a positive
            // number plus an "S" direction.
            Assert.Equal(new[] { "Kolkata", "1", "88.36", "E", "22.57", "N", "+05.30" }, Fields(db.GetCityByName("KOLK")));
            Assert.Equal(new[] { "Sydney", "4", "151.21", "E", "33.87", "S", "+10.00" }, Fields(db.GetDirectionById(7)));
            Assert.Null(db.GetCityByName("Atlantis"));

            var person = new DailyFortuneModel { Name = "Asha", Dob = "1 Jan 1980", BirthTime = "2:30 PM", Gender = true, City = "Mumbai", Country = "India", Longitude = "72.88", LongDir = "E", Latitude = "19.08", LatDir = "N", Timezone = "+05.30" };
            Assert.True(db.InsertUser(person));
            // The record is read back instead of reusing the inserted object, so the Id passed to
            // UpdateUser and DeleteUser is the stored one.
            person = db.GetUser().Single();
            Assert.Equal(new[] { "Asha", "Mumbai", "72.88", "N" }, new[] { person.Name, person.City, person.Longitude, person.LatDir });
            Assert.True(person.Gender);
            person.Dob = "2 Feb 1982";
            Assert.True(db.UpdateUser(person));
            Assert.Equal("2 Feb 1982", db.GetUserdata().Single().Dob);
            Assert.Equal(1, db.DeleteUser(person.Id));
            Assert.Empty(db.GetUser());

            // Insert and Update take no argument and write whatever Globals.LoginModel holds, each
            // reporting one row changed.
            Assert.Null(db.GetUserLoginInfo());
            Globals.LoginModel = new LoginModel { Name = "Asha", EmailId = "asha@example.com", Active = true };
            Assert.Equal(1, db.InsertUserLoginInfo());
            Globals.LoginModel.Active = false;
            Assert.Equal(1, db.UpdateUserLoginInfo());
            var login = db.GetUserLoginInfo();
            Assert.Equal(new[] { "Asha", "asha@example.com" }, new[] { login.Name, login.EmailId });
            Assert.False(login.Active);
            // Resets the shared static so later tests do not inherit this login.
            Globals.LoginModel = null;
        }

        static string[] Fields(City city) =>
            new[] { city.Name, city.CountryId.ToString(), city.Longitude, city.LongDir, city.Latitude, city.LatDir, city.GmtDiff };
    }
}
