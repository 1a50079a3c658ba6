/*
 * Tests the luck page and the Mobluck scoring helpers. The page tests store one person born south
 * and west of Greenwich, restart the app and open that person from Home. They then compare every
 * label and bar with what Mobluck.GetScore returns for the same moment and birth place, both on
 * opening and after the pickers change. Another page test points the page's record URL at an
 * unreachable address and expects the no-data view. The remaining tests call Mobluck directly:
 * tithi, moon and transit scores at a new and a full moon, lucky numbers that ignore case and
 * culture, lucky colours, and date parsing.
 */
using System;
using System.Globalization;
using System.Linq;
using Branovex.Models;
using GarlaLix.Pages;
using GarlaLix.Views;
using HoroCalc202x;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;
using static GarlaLix.Models.UserDataModel;

namespace GarlaLix.Tests
{
    public class LuckTests
    {
        // Born in Buenos Aires: south and west, three hours behind GMT.
        static readonly UserData Lucia = new UserData { Name = "Lucia", Dob = "15 Mar 1985", BirthTime = "9:45 PM", City = "Buenos Aires", Country = "Argentina", Longitude = "58.38", LongDir = "W", Latitude = "34.60", LatDir = "S", Timezone = "-03.00" };

        /// <summary>
        /// Builds the Person that GetScore judges against. Latitude and longitude are signed
        /// decimals with south and west negative, and GMTDiff is in hours.
        /// </summary>
        static Person Born(DateTime local, decimal lat, decimal longi, double gmtDiff)
        {
            var person = new Person();
            person.BirthData.SetBirthDate(local);
            person.BirthData.SetLatitude(lat);
            person.BirthData.SetLongitude(longi);
            person.BirthData.GMTDiff = gmtDiff;
            return person;
        }

        // What the page must show for Lucia at the moment its pickers hold, judged at her birth place.
        static void AssertShowsLuck(Content page)
        {
            // The moment is the picker date plus the picker time, so the expected score follows
            // whatever the page currently holds.
            var moment = page.FindByName<DatePicker>("DatePicker").Date + page.FindByName<TimePicker>("TimePicker").Time;
            // The stored text fields become signed numbers here: 34.60 S is -34.60, 58.38 W is
            // -58.38, and timezone -03.00 is -3.
            var expected = Mobluck.GetScore(moment, -34.60m, -58.38m, -3.00m, Born(new DateTime(1985, 3, 15, 21, 45, 0), -34.60m, -58.38m, -3.00));
            Assert.Equal(moment.ToString("d MMM yyyy"), page.FindByName<Label>("CurrentDate").Text);
            Assert.Equal(moment.ToString("h:mm tt"), page.FindByName<Label>("CurrentTime").Text);
            Assert.Equal(expected.Item2 + "%", page.FindByName<Label>("OverLuckLabel").Text);
            Assert.Equal(expected.Item2 + "%", page.FindByName<Label>("OverLuckBigLabel").Text);
            // Bars run from 0 to 1, so an overall score of 64 shows as 0.64, compared to six
            // decimal places.
            Assert.Equal(expected.Item2 / 100.0, page.FindByName<ProgressBar>("OverLuckBar").Progress, 6);
            Assert.Equal(expected.Item3, page.FindByName<Label>("OverLuckText").Text);
            var sections = new[] { "Moon", "Tara", "Running", "Jupiter", "Saturn", "Mars", "Mercury", "Week", "Tithi", "Karan", "Yoga", "Chogadia", "Hora", "Rahukaal", "Bhadra", "Panchak" };
            // Only the first three score groups feed the sixteen sections, flattened in their
            // stored order, so the titles above must follow that same order. The count check fails
            // first if the groups gain or lose an entry.
            var scores = expected.Item1.Take(3).SelectMany(group => group.Values).ToList();
            Assert.Equal(sections.Length, scores.Count);
            for (int i = 0; i < sections.Length; i++)
            {
                Assert.Equal(scores[i].Name, page.FindByName<Label>(sections[i] + "Title").Text);
                // Each label carries a trailing percent sign and is parsed with the invariant
                // culture, so a score such as 62.5 must be printed with a dot.
                Assert.Equal(scores[i].Score, decimal.Parse(page.FindByName<Label>(sections[i] + "Label").Text.TrimEnd('%'), CultureInfo.InvariantCulture));
                Assert.Equal((double)scores[i].Score / 100, page.FindByName<ProgressBar>(sections[i] + "Bar").Progress, 6);
            }
        }

        // Taps the view button of the first person on Home and waits for the luck page to load.
        static Content ViewFirstPerson()
        {
            var home = (Home)TestPhone.DetailPage;
            var list = home.Content.Descendants().OfType<ListView>().Single();
            var cell = (ViewCell)list.TemplatedItems[0];
            // The view button is found by its icon file, and the tap goes to the icon's parent
            // rather than the image itself.
            var viewGrid = cell.View.Descendants().OfType<Image>().Single(i => ((FileImageSource)i.Source).File == "IconView.png").Parent;
            TestPhone.Tap((View)viewGrid);
            // Done once the detail page is a Content, no popup is open, and either the overall
            // label has text or the no-data grid shows. Both outcomes end the wait.
            TestPhone.WaitFor(() => TestPhone.DetailPage is Content page && PopupNavigation.Instance.PopupStack.Count == 0
                && (page.FindByName<Label>("OverLuckLabel").Text != null || page.FindByName<Grid>("NoDataGrid").IsVisible));
            return (Content)TestPhone.DetailPage;
        }

        [Fact]
        public void ViewingAPersonShowsTheLuckTheServiceComputedForThatMomentAndReloadsForAnotherTime()
        {
            TestPhone.StartNew();
            // The person is written straight to storage, then the app restarts so Home lists it.
            InsertUserDataInfo(Lucia);
            TestPhone.Restart();

            var page = ViewFirstPerson();

            Assert.Equal("Lucia", page.FindByName<Label>("UserName").Text);
            Assert.Equal("15 Mar 1985 9:45 PM, Buenos Aires, Argentina", page.FindByName<Label>("BirthLabel").Text);
            Assert.True(page.FindByName<Grid>("MainGrid").IsVisible);
            Assert.False(page.FindByName<Grid>("NoDataGrid").IsVisible);
            var date = page.FindByName<DatePicker>("DatePicker");
            var time = page.FindByName<TimePicker>("TimePicker");
            // On opening, the pickers hold the current moment, with two minutes of slack.
            Assert.InRange(date.Date + time.Time, DateTime.Now.AddMinutes(-2), DateTime.Now);
            AssertShowsLuck(page);

            date.Date = new DateTime(2024, 4, 23);
            time.Time = new TimeSpan(20, 30, 0);
            // Focusing and then unfocusing the time picker ends the edit, which makes the page
            // reload for the new moment. Waiting for the popup stack to empty waits for that
            // reload.
            time.Focus();
            time.Unfocus();
            TestPhone.WaitFor(() => PopupNavigation.Instance.PopupStack.Count == 0);
            AssertShowsLuck(page);
            Assert.Contains("23 Apr 2024", TestPhone.ScreenText);
        }

        [Fact]
        public void WithNoServiceTheNoDataViewShows()
        {
            TestPhone.StartNew();
            InsertUserDataInfo(Lucia);
            TestPhone.Restart();
            // GetRecordUrl is static, so the original is saved and restored in finally to keep the
            // other tests on the real service.
            var url = Content.GetRecordUrl;
            Content.GetRecordUrl = "http://127.0.0.1:1/mobluck/mobluck_getluck?";
            try
            {
                var page = ViewFirstPerson();
                Assert.False(page.FindByName<Grid>("MainGrid").IsVisible);
                Assert.True(page.FindByName<Grid>("NoDataGrid").IsVisible);
                Assert.Contains("No data found", TestPhone.ScreenText);
            }
            finally
            {
                Content.GetRecordUrl = url;
            }
        }

        [Fact]
        public void GetScoreJudgesTheMomentGiven()
        {
            TestPhone.StartNew();
            // born at Greenwich hours before the new moon of 8 Apr 2024 18:21 UTC: the Moon in (sidereal) Pisces
            var person = Born(new DateTime(2024, 4, 8, 12, 0, 0), 51.48m, 0m, 0);

            // Amavasya, then Purnima hours before the full moon of 23 Apr 2024 23:49 UTC, when Mercury is in Pisces
            // and Saturn in Aquarius
            var newMoon = Mobluck.GetScore(new DateTime(2024, 4, 8, 12, 0, 0), 51.48m, 0m, 0m, person);
            // Group 0 of Item1 holds the moon and transit scores, and group 1 holds the tithi.
            // Between the two moments the tithi score goes from 0 to 100 while the moon score
            // drops from 50 to 0.
            var full = Mobluck.GetScore(new DateTime(2024, 4, 23, 14, 0, 0), 51.48m, 0m, 0m, person);

            Assert.Equal(0, newMoon.Item1[1]["tithiscore"].Score);
            Assert.Equal(100, full.Item1[1]["tithiscore"].Score);
            Assert.Equal(50, newMoon.Item1[0]["moon"].Score);
            Assert.Equal(0, full.Item1[0]["moon"].Score);
            Assert.Equal(75, full.Item1[0]["merctrans"].Score);
            Assert.Equal(10, full.Item1[0]["sattrans"].Score);
        }

        [Fact]
        public void LuckyNumbersColoursAndDates()
        {
            TestPhone.StartNew();
            var date = new DateTime(2024, 4, 23, 10, 0, 0);

            var numbers = Mobluck.GetLuckyNum("aries", date);
            // The sign name is matched without regard to case.
            Assert.Equal(numbers, Mobluck.GetLuckyNum("ARIES", date));
            // none is the 6th, 8th or 12th sign from Aries
            var list = numbers.Split(',').Select(n => int.Parse(n.Trim())).ToList();
            Assert.InRange(list.Count, 1, 3);
            Assert.DoesNotContain(6, list);
            Assert.DoesNotContain(8, list);
            Assert.DoesNotContain(12, list);

            // on a phone set to French, whose decimal separator is a comma
            var culture = CultureInfo.CurrentCulture;
            // Changing CurrentCulture must not change the result, so GetLuckyNum does not depend
            // on the culture's number format.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            try { Assert.Equal(numbers, Mobluck.GetLuckyNum("aries", date)); }
            finally { CultureInfo.CurrentCulture = culture; }

            // Numbers map to colours one for one, with or without a space after each comma: 1, 12
            // and 10 give Orange, Yellow and Black.
            Assert.Equal("Orange, Yellow, Black", Mobluck.GetLuckyColor("1, 12,10"));
            Assert.Equal(list.Count, Mobluck.GetLuckyColor(numbers).Split(", ").Length);

            // ParseDateSpecial accepts a date with a 24-hour time, a date with a bare hour ("7" is
            // 07:00), or a single string holding both.
            Assert.Equal(new DateTime(1985, 3, 5, 21, 45, 0), Mobluck.ParseDateSpecial("5 Mar 1985", "21:45"));
            Assert.Equal(new DateTime(1985, 3, 5, 7, 0, 0), Mobluck.ParseDateSpecial("5 Mar 1985", "7"));
            Assert.Equal(new DateTime(2024, 4, 23, 23, 49, 0), Mobluck.ParseDateSpecial("23 Apr 2024 23:49"));
        }
    }
}
