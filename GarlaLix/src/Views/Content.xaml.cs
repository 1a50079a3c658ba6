/*
 * Shows a person's daily luck scores for a picked date and time. The constructor fills the name
 * and birth details from the shared Global.CurrentDailyFortuneModel and sets the pickers to the
 * current minute. On appearing, and in the time picker's unfocus handler, a LoadScreen popup is
 * pushed, GetData is awaited, and then Globals.ClosePopup is called. GetData writes the picked
 * moment into that shared model, asks the service for scores, and then either shows the no-data
 * grid or fills the overall luck and each mapped section.
 */
using GarlaLix.Classes;
using FFImageLoading.Forms;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using GarlaLix.API;
using GarlaLix.Models;

namespace GarlaLix.Views
{
    public partial class Content : ContentPage
    {
        // The luck service's score keys and the sections of Content.xaml that show them.
        static readonly Dictionary<string, string> Sections = new Dictionary<string, string>
        {
            { "moon", "Moon" }, { "tara", "Tara" }, { "sookshma", "Running" }, { "juptrans", "Jupiter" },
            { "sattrans", "Saturn" }, { "marstrans", "Mars" }, { "merctrans", "Mercury" },
            { "dayscore", "Week" }, { "tithiscore", "Tithi" }, { "karan", "Karan" }, { "yoga", "Yoga" },
            { "chogadia", "Chogadia" }, { "hora", "Hora" },
            { "rahukaal", "Rahukaal" }, { "bhadra", "Bhadra" }, { "panchak", "Panchak" }
        };

        /// <summary>The luck of Global.CurrentDailyFortuneModel, judged now until another date or time is picked.</summary>
        public Content()
        {
            InitializeComponent();
            var model = Models.Global.CurrentDailyFortuneModel;
            UserName.Text = model.Name;
            BirthLabel.Text = model.Dob + " " + model.BirthTime + ", " + model.City + ", " + model.Country;
            var now = DateTime.Now;
            DatePicker.Date = now.Date;
            // Seconds are dropped, so 14:37:52 becomes 14:37.
            TimePicker.Time = new TimeSpan(now.Hour, now.Minute, 0);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new LoadScreen());
            await GetData(Models.Global.CurrentDailyFortuneModel);
            Globals.ClosePopup();
        }

        /// <summary>Asks the luck service for the person at the picked date and time and shows its scores.</summary>
        public async Task GetData(DailyFortuneModel dailyFortuneModel)
        {
            // The picker's Date is at midnight, so adding the picked time gives the full moment.
            var moment = DatePicker.Date + TimePicker.Time;
            // Uses the invariant culture and 24-hour time so the model gets the same format in any
            // locale, while the two labels below follow the device culture.
            dailyFortuneModel.TotalDateTime = moment.ToString("d MMM yyyy H:mm", CultureInfo.InvariantCulture);
            CurrentDate.Text = moment.ToString("d MMM yyyy");
            CurrentTime.Text = moment.ToString("h:mm tt");

            // Task.Run keeps the service call off the UI thread, and the await resumes where the
            // controls can be set.
            RootObject result = await Task.Run(() => Postdata.GetDataMethod(dailyFortuneModel));
            // A null result means there is no data, so only NoDataGrid stays visible.
            MainGrid.IsVisible = result != null;
            NoDataGrid.IsVisible = result == null;
            if (result == null)
                return;

            OverLuckLabel.Text = result.Luck + "%";
            OverLuckBigLabel.Text = result.Luck + "%";
            // Turns a percent into the bar's 0–1 range, so 73 becomes 0.73.
            OverLuckBar.Progress = result.Luck / 100.0;
            OverLuckText.Text = result.Note;
            foreach (var scores in result.Scores)
            {
                foreach (var score in scores)
                {
                    // Score keys missing from Sections are skipped.
                    if (!Sections.TryGetValue(score.Key, out string section))
                        continue;
                    // Control names come from the section plus a suffix, so "hora" needs
                    // HoraTitle, HoraLabel and HoraBar in Content.xaml.
                    this.FindByName<Label>(section + "Title").Text = score.Value.Name;
                    // "0.##" drops trailing zeros, so 72.50 shows as "72.5%".
                    this.FindByName<Label>(section + "Label").Text = score.Value.Score.ToString("0.##") + "%";
                    this.FindByName<ProgressBar>(section + "Bar").Progress = (double)score.Value.Score / 100;
                }
            }
        }

        //paint new when timepicker changed;
        private async void TimePicker_Unfocused(object sender, FocusEventArgs e)
        {
            //close TimePicker
            TimePicker.Unfocus();

            //show LoadScreen
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new LoadScreen());

            await GetData(Models.Global.CurrentDailyFortuneModel);

            //close LoadScreen
            Globals.ClosePopup();
        }

    }
}
