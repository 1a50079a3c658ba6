/*
 * Checks a first start on a fresh phone, then a restart after saving one person: the like count
 * goes from 1 to 2 and the home screen lists that person.
 */
using System.Linq;
using GarlaLix.Models;
using GarlaLix.Views;
using SQLite;
using Xunit;

namespace GarlaLix.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartCopiesUpgradesCountsAndShowsHomeWithThePersons()
        {
            // StartNew points HOME at a new empty temporary folder, so nothing from an earlier
            // test carries over.
            TestPhone.StartNew();

            Assert.IsType<SideBar>(TestPhone.TopPage);
            Assert.Equal(1, Global.GetDatabaseVersion());
            Assert.Equal(1, ApplikeModel.Get().LikeCount);
            Assert.Equal(System.DateTime.Now.ToString("dd/MM/yyyy"), AppUpdateModel.Get().ShowDate);
            var screen = TestPhone.ScreenText;
            Assert.Contains("Home", screen);
            Assert.Contains("Send Feedback", screen);

            UserDataModel.InsertUserDataInfo(new UserDataModel.UserData { Name = "Asha", Dob = "1 Jan 1980", BirthTime = "2:30 PM", City = "Mumbai", Country = "India", Longitude = "72.88", LongDir = "E", Latitude = "19.08", LatDir = "N", Timezone = "+05.30" });
            // Restart keeps the same HOME, so the saved person and the counters carry over into
            // the second start.
            TestPhone.Restart();

            Assert.Equal(2, ApplikeModel.Get().LikeCount);
            Assert.Contains("1 | Asha | 1 Jan 1980 | 2:30 PM", TestPhone.ScreenText);
        }
    }
}
