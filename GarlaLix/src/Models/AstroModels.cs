using System.Collections.Generic;
using Branovex.Models;

namespace GarlaLix.Models
{
    // Rows of astrocountry and astrocity (the columns ISQLite_Android's SQL names).
    public class Country
    {
        public int id { get; set; }
        public string name { get; set; }
        public string gmtDiff { get; set; }
    }

    public class City
    {
        public int Id { get; set; }
        public int CountryId { get; set; }
        public string Name { get; set; }
        public string Longitude { get; set; }
        public string LongDir { get; set; }
        public string Latitude { get; set; }
        public string LatDir { get; set; }
        public string GmtDiff { get; set; }
    }

    // GetCityByName selects the same columns as a City.
    public class GetDirection : City
    {
    }

    // A row of UserEnteries, with the moment whose luck is asked for.
    public class DailyFortuneModel : UserDataModel.UserData
    {
        /// <summary>The moment to judge, "d MMM yyyy H:mm".</summary>
        public string TotalDateTime { get; set; }
    }

    // The row of UserLoginDetails.
    public class LoginModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string EmailId { get; set; }
        public bool Active { get; set; }
    }

    public class UserLoginInfo
    {
        public string Name { get; set; }
        public string EmailId { get; set; }
        public string Password { get; set; }
        public AuthPlatform Platform { get; set; }
    }

    // The luck service's answer: Mobluck.GetScore's score groups, overall luck and note.
    public class RootObject
    {
        public List<Dictionary<string, Mobluck.LuckData>> Scores { get; set; }
        public int Luck { get; set; }
        public string Note { get; set; }
    }
}
