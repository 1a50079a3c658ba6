/*
 * Tests the people list on Home and the form that adds or edits a person. Helpers reach controls
 * by name or type inside the current detail page. The form is the View held by the page's
 * UserDetailsPageViewModel, and picking a birth place swaps that View for a SelectCityPage until a
 * city row is tapped, after which the form returns. Records are seeded with InsertUserDataInfo and
 * read with GetUserDataInfo, with a restart in between so that Home reloads. The tests cover
 * searching, saving with validation, updating by name, filling the form from a city, and each
 * row's edit and delete buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GarlaLix.Behaviors;
using GarlaLix.Classes;
using GarlaLix.Models;
using GarlaLix.Pages;
using GarlaLix.ViewModel;
using GarlaLix.Views;
using Xamarin.Forms;
using Xunit;
using static GarlaLix.Models.UserDataModel;
using RadioButtonKit = Plugin.InputKit.Shared.Controls.RadioButton;

namespace GarlaLix.Tests
{
    public class PersonsTests
    {
        /// <summary>
        /// Single throws unless exactly one descendant has that type.
        /// </summary>
        static T Find<T>(Element root) => root.Descendants().OfType<T>().Single();

        static Home Home => (Home)TestPhone.DetailPage;

        /// <summary>
        /// The names as listed right now, so they follow the search filter.
        /// </summary>
        static List<string> Names => Find<ListView>(Home).TemplatedItems.Select(c => ((UserData)c.BindingContext).Name).ToList();

        /// <summary>
        /// Seeded people differ only in name and share one birth place east of Greenwich and north
        /// of the equator.
        /// </summary>
        static void Save(string name) =>
            InsertUserDataInfo(new UserData { Name = name, Dob = "1 Jan 1980", BirthTime = "2:30 PM", City = "Mumbai", Country = "India", Longitude = "72.88", LongDir = "E", Latitude = "19.08", LatDir = "N", Timezone = "+05.30" });

        /// <summary>
        /// Must be read again after each city pick, since it returns whatever View the page's view
        /// model holds at that moment.
        /// </summary>
        static UserDetailsView Form => (UserDetailsView)((UserDetailsPageViewModel)TestPhone.DetailPage.BindingContext).View;

        /// <summary>
        /// Activates Home's only toolbar item, which must open a blank UserDetailsPage.
        /// </summary>
        static UserDetailsView OpenNewForm()
        {
            ((IMenuItemController)Home.ToolbarItems.Single()).Activate();
            Assert.IsType<UserDetailsPage>(TestPhone.DetailPage);
            return Form;
        }

        static void Submit(UserDetailsView form) => ((IButtonController)form.FindByName<Button>("btnSubmit")).SendClicked();

        static bool Shows(UserDetailsView form, string label) => form.FindByName<Label>(label).IsVisible;

        static void Type(UserDetailsView form, string entry, string text) => form.FindByName<Entry>(entry).Text = text;

        /// <summary>Focuses the birth place, searches the city and taps its row; the form comes back.</summary>
        static UserDetailsView PickCity(UserDetailsView form, string search, string city)
        {
            // Focusing the birth place is what opens the city search; the IsType check fails if it
            // did not.
            form.FindByName<Entry>("txtBirthPlace").Focus();
            var selectCity = Assert.IsType<SelectCityPage>(((UserDetailsPageViewModel)TestPhone.DetailPage.BindingContext).View);
            selectCity.FindByName<SearchBar>("txtSearchBox").Text = search;
            var row = selectCity.FindByName<ListView>("cityListView").TemplatedItems.Single(c => ((City)c.BindingContext).Name == city);
            // The tap goes to the cell's single child view.
            TestPhone.Tap((View)((ViewCell)row).View.LogicalChildren.Single());
            return Form;
        }

        static void PickDate(UserDetailsView form, DateTime date)
        {
            // The date entry is tapped first so the picker opens through the form before its date
            // is set.
            TestPhone.Tap(form.FindByName<View>("txtDate"));
            form.FindByName<DatePicker>("DatePicker").Date = date;
        }

        static void PickTime(UserDetailsView form, TimeSpan time)
        {
            TestPhone.Tap(form.FindByName<View>("txtTime"));
            var timePicker = form.FindByName<TimePicker>("TimePicker");
            timePicker.Time = time;
            // Unfocusing ends the time edit, as closing the picker would.
            timePicker.Unfocus();
        }

        /// <summary>
        /// Finds a person's row by name, then the one Grid whose ViewTappedButtonBehavior holds the
        /// given command instance. The command must therefore come from the current HomeViewModel.
        /// </summary>
        static Grid RowButton(string name, ICommand command) =>
            Find<ListView>(Home).TemplatedItems.Single(c => ((UserData)c.BindingContext).Name == name).Descendants().OfType<Grid>()
                .Single(g => g.Behaviors.OfType<ViewTappedButtonBehavior>().Any(b => b.Command == command));

        [Fact]
        public void HomeSearchNarrowsTheListByNameAndClearingRestoresIt()
        {
            TestPhone.StartNew();
            Save("Asha");
            Save("Rahul");
            Save("Prakash");
            TestPhone.Restart();
            var searchBox = Find<CustomSearchBar>(Home);
            Assert.Equal(new[] { "Asha", "Rahul", "Prakash" }, Names);

            // Search ignores case and trailing spaces and matches inside a name, as the expected
            // lists show.
            searchBox.Text = "AS";
            Assert.Equal(new[] { "Asha", "Prakash" }, Names);
            searchBox.Text = "rah ";
            Assert.Equal(new[] { "Rahul" }, Names);
            // The row number is the person's place in the full list, not in the filtered one, so
            // the single match is numbered 2.
            Assert.Contains("2 | Rahul", TestPhone.ScreenText);
            Assert.DoesNotContain("Asha", TestPhone.ScreenText);
            searchBox.Text = "zz";
            Assert.Empty(Names);

            searchBox.Text = "";
            Assert.Equal(new[] { "Asha", "Rahul", "Prakash" }, Names);
        }

        [Fact]
        public void AddingAPersonSavesItAndHomeListsIt_TheSameNameUpdatesIt()
        {
            TestPhone.StartNew();
            var form = OpenNewForm();
            Type(form, "txtName", "Meera");
            // Tapping the female radio button saves Gender as false.
            TestPhone.Tap(form.FindByName<RadioButtonKit>("radioBtnFemale"));
            PickDate(form, new DateTime(1990, 3, 5));
            PickTime(form, new TimeSpan(14, 30, 0));
            form = PickCity(form, "york", "New York");
            // One tap on the latitude frame turns the city's N into S, so New York is saved at
            // 40.71 S while its longitude keeps W.
            TestPhone.Tap(form.FindByName<Frame>("FrameLatDir"));
            Submit(form);

            Assert.Equal(new[] { "Meera" }, Names);
            Assert.Contains("1 | Meera | 5 Mar 1990 | 2:30 PM", TestPhone.ScreenText);
            var saved = GetUserDataInfo().Single();
            Assert.False(saved.Gender);
            Assert.Equal(new[] { "New York", "United States", "74.01", "W", "40.71", "S", "-05.00" },
                new[] { saved.City, saved.Country, saved.Longitude, saved.LongDir, saved.Latitude, saved.LatDir, saved.Timezone });

            // The same name in different case replaces the record instead of adding one: the list
            // keeps one entry, spelled as newly typed.
            form = OpenNewForm();
            Type(form, "txtName", "MEERA");
            PickDate(form, new DateTime(1991, 4, 6));
            PickTime(form, new TimeSpan(6, 5, 0));
            form = PickCity(form, "tok", "Tokyo");
            Submit(form);

            Assert.Equal(new[] { "MEERA" }, Names);
            Assert.Contains("1 | MEERA | 6 Apr 1991 | 6:05 AM", TestPhone.ScreenText);
            // Picking a city resets the latitude direction to that city's own N.
            Assert.Equal(new[] { "Tokyo", "N" }, new[] { GetUserDataInfo().Single().City, GetUserDataInfo().Single().LatDir });
        }

        [Fact]
        public void SubmitShowsTheMessageOfEachEmptyOrMalformedFieldAndSavesNothing()
        {
            TestPhone.StartNew();
            var form = OpenNewForm();
            // Validation shows one message at a time, in this order, so each submit reveals only
            // the first failing field.
            var messages = new[] { "lblNameValidate", "lblDateValidate", "lblTimeValidate", "lblBirthPlaceValidate" };
            Submit(form);
            Assert.Equal(new[] { true, false, false, false }, messages.Select(m => Shows(form, m)));
            Type(form, "txtName", "Ravi");
            Assert.False(Shows(form, "lblNameValidate"));

            Submit(form); // the date still shows its example
            Assert.Equal(new[] { false, true, false, false }, messages.Select(m => Shows(form, m)));
            PickDate(form, new DateTime(1985, 12, 31));
            Assert.Equal("31 Dec 1985", form.FindByName<Entry>("txtDate").Text);

            Submit(form); // the time still shows its example
            Assert.Equal(new[] { false, false, true, false }, messages.Select(m => Shows(form, m)));
            PickTime(form, new TimeSpan(0, 15, 0));
            Assert.Equal("12:15 AM", form.FindByName<Entry>("txtTime").Text);

            Submit(form); // no birth place: its message, and the city search takes the form's place
            Assert.Equal(new[] { false, false, false, true }, messages.Select(m => Shows(form, m)));
            // An empty birth place on submit also opens the city search.
            Assert.IsType<SelectCityPage>(((UserDetailsPageViewModel)TestPhone.DetailPage.BindingContext).View);

            form = PickCity(form, "delhi", "New Delhi");
            // Each field that the city pick filled, once emptied, shows its own message on submit
            // and takes focus. Retyping the field hides the message again.
            foreach (var (entry, message, text) in new[] { ("txtCountry", "lblCountryValidate", "India"), ("txtCity", "lblCityValidate", "New Delhi"),
                ("txtLong", "lblLongValidate", "77.21"), ("txtLat", "lblLatValidate", "28.61"), ("txtTimeZone", "lblTimeZoneValidate", "+05.30") })
            {
                Type(form, entry, "");
                Submit(form);
                Assert.True(Shows(form, message), message);
                Assert.True(form.FindByName<Entry>(entry).IsFocused, entry);
                Type(form, entry, text);
                Assert.False(Shows(form, message), message);
            }
            // None of the failed submits saved anything, and the form is still the detail page.
            Assert.Empty(GetUserDataInfo());
            Assert.IsType<UserDetailsPage>(TestPhone.DetailPage);

            var longDir = form.FindByName<Label>("LongDir");
            var latDir = form.FindByName<Label>("LatDir");
            // Each tap on a frame toggles its direction. From New Delhi's E and N, one tap on each
            // gives W and S. Then one more tap on longitude and two on latitude give E and S.
            TestPhone.Tap(form.FindByName<Frame>("FrameLongDir"));
            TestPhone.Tap(form.FindByName<Frame>("FrameLatDir"));
            Assert.Equal(new[] { "W", "S" }, new[] { longDir.Text, latDir.Text });
            TestPhone.Tap(form.FindByName<Frame>("FrameLongDir"));
            TestPhone.Tap(form.FindByName<Frame>("FrameLatDir"));
            TestPhone.Tap(form.FindByName<Frame>("FrameLatDir"));
            Assert.Equal(new[] { "E", "S" }, new[] { longDir.Text, latDir.Text });
            Submit(form);

            var saved = GetUserDataInfo().Single();
            Assert.Equal(new[] { "Ravi", "31 Dec 1985", "12:15 AM", "E", "S" }, new[] { saved.Name, saved.Dob, saved.BirthTime, saved.LongDir, saved.LatDir });
            // Gender is true when no radio button is tapped.
            Assert.True(saved.Gender);
        }

        [Fact]
        public void FocusingTheBirthPlaceSearchesCitiesAndTheChosenOneFillsTheForm()
        {
            TestPhone.StartNew();
            var form = OpenNewForm();
            Type(form, "txtName", "Kiran");
            PickDate(form, new DateTime(2001, 7, 9));
            // These values are set before picking a city to show that the pick overwrites them.
            Type(form, "txtCountry", "Nowhere");
            TestPhone.Tap(form.FindByName<Frame>("FrameLongDir"));
            TestPhone.Tap(form.FindByName<Frame>("FrameLatDir"));

            form.FindByName<Entry>("txtBirthPlace").Focus();
            var page = (UserDetailsPageViewModel)TestPhone.DetailPage.BindingContext;
            var selectCity = Assert.IsType<SelectCityPage>(page.View);
            var search = selectCity.FindByName<SearchBar>("txtSearchBox");
            var cities = selectCity.FindByName<ListView>("cityListView");
            // The results list's container stays hidden until the search matches a city, and hides
            // again when nothing matches.
            Assert.False(((View)cities.Parent).IsVisible);
            search.Text = "NEW";
            Assert.True(((View)cities.Parent).IsVisible);
            Assert.Equal(new[] { "New Delhi", "New York" }, cities.TemplatedItems.Select(c => ((City)c.BindingContext).Name));
            Assert.Contains("New York", TestPhone.ScreenText);
            search.Text = "atlantis";
            Assert.False(((View)cities.Parent).IsVisible);

            form = PickCity(form, "kyo", "Tokyo");
            // After a pick the view model holds the same form instance, so the name and date typed
            // earlier survive.
            Assert.Same(form, page.View);
            // The birth place joins city and country with a comma and no space. Tokyo's
            // coordinates come with E and N, replacing the W and S set earlier.
            Assert.Equal(new[] { "Kiran", "9 Jul 2001", "Tokyo,Japan", "Japan", "Tokyo", "139.69", "35.68", "+09.00" },
                new[] { "txtName", "txtDate", "txtBirthPlace", "txtCountry", "txtCity", "txtLong", "txtLat", "txtTimeZone" }.Select(n => form.FindByName<Entry>(n).Text));
            Assert.Equal(new[] { "E", "N" }, new[] { form.FindByName<Label>("LongDir").Text, form.FindByName<Label>("LatDir").Text });
        }

        [Fact]
        public void TheRowButtonsEditAndDeleteAPerson()
        {
            TestPhone.StartNew();
            Save("Asha");
            Save("Rahul");
            TestPhone.Restart();
            var home = (HomeViewModel)Home.BindingContext;

            // The edit button opens the form filled from the stored record.
            TestPhone.Tap(RowButton("Asha", home.EditUserHoroscopeCommand));
            var form = Form;
            Assert.Equal(new[] { "Asha", "1 Jan 1980", "2:30 PM", "Mumbai,India", "72.88" },
                new[] { "txtName", "txtDate", "txtTime", "txtBirthPlace", "txtLong" }.Select(n => form.FindByName<Entry>(n).Text));
            PickTime(form, new TimeSpan(23, 45, 0));
            Submit(form);
            Assert.Equal(new[] { "Asha", "Rahul" }, Names);
            // Submitting the edit updates the record in place, and the list order stays the same.
            Assert.Contains("1 | Asha | 1 Jan 1980 | 11:45 PM", TestPhone.ScreenText);

            // The view model is read again because the row buttons are matched by command
            // instance.
            home = (HomeViewModel)Home.BindingContext;
            // Delete removes the person from the list and from storage with no confirming step in
            // between.
            TestPhone.Tap(RowButton("Rahul", home.DeleteUserHoroscopeCommand));
            Assert.Equal(new[] { "Asha" }, Names);
            Assert.DoesNotContain("Rahul", TestPhone.ScreenText);
            Assert.Equal(new[] { "Asha" }, GetUserDataInfo().Select(u => u.Name));
        }
    }
}
