/*
 * A form for a person's name, gender and birth date, time and place, built up in the shared
 * _userData record. Validate copies each typed value into that record, and the date and time
 * pickers write formatted text back into their fields. Submit runs IsInvalid, then updates or
 * inserts the record by name and pushes SideBar. Focusing the birth place field copies the whole
 * form into _userData and raises OnFocus with it. The UserData constructor refills every control
 * from a given record through LoadPageData.
 */
using GarlaLix.Interfaces;
using GarlaLix.Models;
using static GarlaLix.Models.UserDataModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserDetailsView : ContentView
    {
        #region "Variables"

        /// <summary>
        /// The record being built. Validate, IsInvalid and txtBirthPlace_Focused write into it, and
        /// submit saves it. The UserData constructor replaces it with the caller's object, so edits
        /// land in that instance.
        /// </summary>
        private UserData _userData = new UserData();
        private List<City> _cityList = new List<City>();
        private List<Country> _countryList = new List<Country>();
        /// <summary>
        /// Set only by the UserData constructor. LoadPageData fills the controls only when it is
        /// true.
        /// </summary>
        private bool _isUserData = false;

        #endregion "Variables"

        #region "Events"

        /// <summary>
        /// Raised only from txtBirthPlace_Focused, and only when there is a subscriber.
        /// </summary>
        public event SelectCityHandler OnFocus;

        #endregion "Events"

        public UserDetailsView()
        {
            InitializeComponent();
            LoadInterface();
        }

        /// <summary>
        /// This constructor runs the parameterless one first, so InitializeComponent and
        /// LoadInterface happen before LoadPageData. The loaded values then overwrite the example
        /// texts.
        /// </summary>
        public UserDetailsView(UserData userData) : this()
        {
            _isUserData = true;
            _userData = userData;
            LoadPageData();
        }

        #region "General Methods"

        /// <summary>
        /// Sets the visible texts. The validation labels only get their wording here; their
        /// visibility is switched by IsInvalid and Validate.
        /// </summary>
        public void LoadInterface()
        {

            lblBirthDetails.Text = "Enter Your Birth Details";
            lblUserDetails.Text = "Person Details";
            lblName.Text = "Name";
            txtName.Placeholder = "Enter your name";
            lblGender.Text = "Gender";
            radioBtnMale.Text = "Male";
            radioBtnFemale.Text = "Female";
            lblBirthTimeDetails.Text = "Birth Details";
            txtBirthPlace.Placeholder = "Select your city";
            lblDate.Text = "Date";
            // This is Text, not Placeholder, so IsInvalid sees the field as filled in. The "Ex. "
            // prefix then fails the "d MMM yyyy" parse until a date is picked. The same holds for
            // the time example below.
            txtDate.Text = "Ex. 01 Jan 1980";
            lblTime.Text = "BirthTime";
            txtTime.Text = "Ex. 2:30 PM";
            lblBirthPlace.Text = "Birth Place";
            lblCountry.Text = "Country";
            txtCountry.Placeholder = "Country";
            lblCity.Text = "Place";
            txtCity.Placeholder = "Place";
            lblLong.Text = "Long";
            txtLong.Placeholder = "77.21";
            lblLat.Text = "Lat";
            txtLat.Placeholder = "28.64";
            lblTimeZone.Text = "TimeZone";
            txtTimeZone.Placeholder = "Ex. +05.30";
            btnSubmit.Text = "SUBMIT";
            lblNameValidate.Text = "Please enter your name";
            lblDateValidate.Text = "Please select your date of birth";
            lblTimeValidate.Text = "Please select your time of birth";
            lblBirthPlaceValidate.Text = "Please select your birth place";
            lblCountryValidate.Text = "Please select your birth country";
            lblCityValidate.Text = "Please select your birth place";
            lblLongValidate.Text = "Please enter longitude";
            lblLatValidate.Text = "Please enter latitude";
            lblTimeZoneValidate.Text = "Please enter timezone";
        }


        #endregion "General Methods"

        #region "Control Events"

        private void txtDate_Tapped(object sender, EventArgs e)
        {
            // Tapping the date text only moves focus to DatePicker so its chooser opens. The
            // result comes back through DateSelected or Unfocused.
            DatePicker.Focus();
        }

        private void DatePicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            DatePicker.Unfocus();
            // The format must match the "d MMM yyyy" that IsInvalid parses. For example, 5 March
            // 1990 is written as "5 Mar 1990". Both use the current culture for month names.
            txtDate.Text = DatePicker.Date.ToString("d MMM yyyy");
            txtDate.TextColor = Color.White;
        }

        /// <summary>
        /// Closing the picker without choosing still writes its current date into the field, so the
        /// example text disappears either way.
        /// </summary>
        private void DatePicker_Unfocused(object sender, FocusEventArgs e)
        {
            DatePicker.Unfocus();
            txtDate.Text = DatePicker.Date.ToString("d MMM yyyy");
            txtDate.TextColor = Color.White;
        }

        private void TimePicker_Unfocused(object sender, FocusEventArgs e)
        {
            // TimeSpan gives "14:30:00". Convert.ToDateTime reads that as today at 14:30, and
            // "h:mm tt" with ToUpper gives "2:30 PM", the form IsInvalid parses.
            txtTime.Text = Convert.ToDateTime(TimePicker.Time.ToString()).ToString("h:mm tt").ToUpper();
            txtTime.TextColor = Color.White;
        }

        private void txtTime_Tapped(object sender, EventArgs e)
        {
            TimePicker.Focus();
        }

        private async void btnSubmit_Clicked(object sender, EventArgs e)
        {
            // When IsInvalid returns true it has already shown a label and focused the field, so
            // nothing else happens here.
            if (!IsInvalid())
            {
                // Matching is on the lowercased name only. A name that differs from a stored one
                // only in case reuses that record's Id and updates it rather than inserting.
                var data = GetUserDataInfo().FirstOrDefault(u => (u.Name.ToLower() == _userData.Name.ToLower()));

                if (data != null)
                {
                    _userData.Id = data.Id;
                    // Gender and the two direction labels are not tracked by Validate, so both
                    // branches read them from the controls just before saving.
                    if (radioBtnMale.IsChecked)
                    {
                        _userData.Gender = true;
                    }
                    else
                    {
                        _userData.Gender = false;
                    }
                    _userData.LongDir = LongDir.Text;
                    _userData.LatDir = LatDir.Text;

                    UpdateUserDataInfo(_userData);
                }
                else
                {
                    if (radioBtnMale.IsChecked)
                    {
                        _userData.Gender = true;
                    }
                    else
                    {
                        _userData.Gender = false;
                    }
                    _userData.LongDir = LongDir.Text;
                    _userData.LatDir = LatDir.Text;

                    InsertUserDataInfo(_userData);
                }
                // The SideBar is pushed modally over the current main page after either save.
                await Application.Current.MainPage.Navigation.PushModalAsync(new SideBar(), true);
            }
        }

        /// <summary>
        /// Returns true at the first failing field, showing its label and focusing it. The order is
        /// name, date, time, birth place, country, city, longitude, latitude, time zone. On a
        /// successful parse it also stores the date and time text in _userData. Fields other than
        /// date and time are checked only for emptiness, so a longitude of "abc" passes.
        /// </summary>
        private bool IsInvalid()
        {
            var Name = txtName.Text;
            var Dob = txtDate.Text;
            var BirthTime = txtTime.Text;
            var BirthPlace = txtBirthPlace.Text;
            var Country = txtCountry.Text;
            var District = txtCity.Text;
            var Longitude = txtLong.Text;
            var Latitude = txtLat.Text;
            var Timezone = txtTimeZone.Text;

          

            if (string.IsNullOrEmpty(Name))
            {
                lblNameValidate.IsVisible = true;
                txtName.Focus();
                return true;
            }
            if (string.IsNullOrEmpty(Dob))
            {
                lblDateValidate.IsVisible = true;
                txtDate.Focus();
                return true;
            }
            else
            {
                DateTime result;

                // A null provider means the current culture. "1 Jan 1980" and "01 Jan 1980" both
                // parse, since "d" takes one or two digits, but "Ex. 01 Jan 1980" does not.
                if (DateTime.TryParseExact(Dob, "d MMM yyyy", null,
                   DateTimeStyles.None, out result))
                {
                    _userData.Dob = txtDate.Text;
                }
                else
                {
                    lblDateValidate.IsVisible = true;
                    txtDate.Focus();
                    return true;
                }
            }
            if (string.IsNullOrEmpty(BirthTime))
            {
                lblTimeValidate.IsVisible = true;
                txtTime.Focus();
                return true;
            }
            else
            {
                DateTime result;

                // "2:30 PM" parses, while "14:30" fails because "h" and "tt" need the 12-hour form
                // with a designator.
                if (DateTime.TryParseExact(BirthTime, "h:mm tt", null,
                   DateTimeStyles.None, out result))
                {
                    _userData.BirthTime = txtTime.Text;
                }
                else
                {
                    lblTimeValidate.IsVisible = true;
                    txtTime.Focus();
                    return true;
                }
            }
            if (string.IsNullOrEmpty(BirthPlace))
            {
                lblBirthPlaceValidate.IsVisible = true;
                txtBirthPlace.Focus();
                return true;
            }
            if (string.IsNullOrEmpty(Country))
            {
                lblCountryValidate.IsVisible = true;
                txtCountry.Focus();
                return true;
            }
            if (string.IsNullOrEmpty(District))
            {
                lblCityValidate.IsVisible = true;
                txtCity.Focus();
                return true;
            }
            if (string.IsNullOrEmpty(Longitude))
            {
                lblLongValidate.IsVisible = true;
                txtLong.Focus();
                return true;
            }
            if (string.IsNullOrEmpty(Latitude))
            {
                lblLatValidate.IsVisible = true;
                txtLat.Focus();
                return true;
            }
            if (string.IsNullOrEmpty(Timezone))
            {
                lblTimeZoneValidate.IsVisible = true;
                txtTimeZone.Focus();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keyed on the sending Entry's ClassId, and any other ClassId is ignored. Non-empty text
        /// is copied into _userData and hides the label. Empty text only shows the label and leaves
        /// the last stored value in place.
        /// </summary>
        private void Validate(object sender, TextChangedEventArgs e)
        {
            var senderTxtBox = (((Entry)sender).ClassId);
            switch (senderTxtBox)
            {
                case "Name":
                    if (!string.IsNullOrEmpty(e.NewTextValue))
                    {
                        _userData.Name = e.NewTextValue;
                        lblNameValidate.IsVisible = false;
                    }
                    else
                    {
                        lblNameValidate.IsVisible = true;
                    }

                    break;

                case "Date":

                    if (!string.IsNullOrEmpty(e.NewTextValue))
                    {
                        _userData.Dob = e.NewTextValue;
                        lblDateValidate.IsVisible = false;
                    }
                    else
                    {
                        lblDateValidate.IsVisible = true;
                    }

                    break;

                case "Time":

                    if (!string.IsNullOrEmpty(e.NewTextValue))
                    {
                        _userData.BirthTime = e.NewTextValue;
                        lblTimeValidate.IsVisible = false;
                    }
                    else
                    {
                        lblTimeValidate.IsVisible = true;
                    }

                    break;
                // Birth place is never stored. Its text is only composed from city and country in
                // LoadPageData.
                case "BirthPlace":
                    if (!string.IsNullOrEmpty(e.NewTextValue))
                    {
                        lblBirthPlaceValidate.IsVisible = false;
                    }
                    else
                    {
                        lblBirthPlaceValidate.IsVisible = true;
                    }

                    break;
                case "Country":

                    if (!string.IsNullOrEmpty(e.NewTextValue))
                    {
                        _userData.Country = e.NewTextValue;
                        lblCountryValidate.IsVisible = false;
                    }
                    else
                    {
                        lblCountryValidate.IsVisible = true;
                    }

                    break;

                case "City":

                    if (!string.IsNullOrEmpty(e.NewTextValue))
                    {
                        _userData.City = e.NewTextValue;
                        lblCityValidate.IsVisible = false;
                    }
                    else
                    {
                        lblCityValidate.IsVisible = true;
                    }

                    break;

                case "Long":

                    if (!string.IsNullOrEmpty(e.NewTextValue))
                    {
                        _userData.Longitude = e.NewTextValue;
                        lblLongValidate.IsVisible = false;
                    }
                    else
                    {
                        lblLongValidate.IsVisible = true;
                    }
                    break;

                case "Lat":

                    if (!string.IsNullOrEmpty(e.NewTextValue))
                    {
                        _userData.Latitude = e.NewTextValue;
                        lblLatValidate.IsVisible = false;
                    }
                    else
                    {
                        lblLatValidate.IsVisible = true;
                    }

                    break;
                case "TimeZone":

                    if (!string.IsNullOrEmpty(e.NewTextValue))
                    {
                        _userData.Timezone = e.NewTextValue;
                        lblTimeZoneValidate.IsVisible = false;
                    }
                    else
                    {
                        lblTimeZoneValidate.IsVisible = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// The frame's ClassId holds the current direction and the label shows it, so both are set
        /// together. Each tap flips N to S; any value other than "N" becomes "N".
        /// </summary>
        private void LatDir_Tapped(object sender, EventArgs e)
        {
            var clkVal = ((Frame)sender).ClassId;

            if (clkVal == "N")
            {
                FrameLatDir.ClassId = "S";
                LatDir.Text = "S";
            }
            else
            {
                FrameLatDir.ClassId = "N";
                LatDir.Text = "N";
            }
        }

        /// <summary>
        /// Same toggle as latitude: "E" flips to "W" and anything else becomes "E".
        /// </summary>
        private void LongDir_Tapped(object sender, EventArgs e)
        {
            var longclkVal = ((Frame)sender).ClassId;

            if (longclkVal == "E")
            {
                FrameLongDir.ClassId = "W";
                LongDir.Text = "W";
            }
            else
            {
                FrameLongDir.ClassId = "E";
                LongDir.Text = "E";
            }
        }

        /// <summary>
        /// Unlike Validate, this copies every field as it stands, empty ones included, and marks
        /// the record inactive. Gender is false whenever Male is unchecked, even if neither radio
        /// button is checked.
        /// </summary>
        private void txtBirthPlace_Focused(object sender, FocusEventArgs e)
        {
            _userData.Name = txtName.Text;
            if (radioBtnMale.IsChecked)
            {
                _userData.Gender = true;
            }
            else
            {
                _userData.Gender = false;
            }
            _userData.Dob = txtDate.Text;
            _userData.BirthTime = txtTime.Text;
            _userData.Country = txtCountry.Text;
            _userData.City = txtCity.Text;
            _userData.Longitude = txtLong.Text;
            _userData.LongDir = LongDir.Text;
            _userData.Latitude = txtLat.Text;
            _userData.LatDir = LatDir.Text;
            _userData.Timezone = txtTimeZone.Text;
            _userData.Active = false;

            if (OnFocus != null) { OnFocus(_userData); }
        }

        /// <summary>
        /// Does nothing for a view made with the parameterless constructor.
        /// </summary>
        public void LoadPageData()
        {
            if (_isUserData)
            {


                txtName.Text = _userData.Name;

                // Set to white, as after a picker selection, since the field now holds a real
                // value.
                txtDate.TextColor = Color.White;

                txtDate.Text = _userData.Dob;

                txtTime.TextColor = Color.White;
                txtTime.Text = _userData.BirthTime;

                txtLong.Text = _userData.Longitude;

                txtTimeZone.Text = _userData.Timezone;

                // A blank direction leaves the label and ClassId as they were, so the toggles keep
                // working from that state.
                if (!string.IsNullOrWhiteSpace(_userData.LongDir))
                { LongDir.Text = _userData.LongDir;
                    FrameLongDir.ClassId = _userData.LongDir; }

                txtLat.Text = _userData.Latitude;

                if (!string.IsNullOrWhiteSpace(_userData.LatDir))
                {
                    LatDir.Text = _userData.LatDir; FrameLatDir.ClassId = _userData.LatDir;
                }

                // Shown as "City,Country" with no space, so City "X" and Country "Y" give "X,Y".
                // If either is blank the field stays empty, and IsInvalid will stop at birth
                // place.
                if (!string.IsNullOrWhiteSpace(_userData.City) && !string.IsNullOrWhiteSpace(_userData.Country))
                {
                    txtBirthPlace.Text = _userData.City + "," + _userData.Country;
                }
                txtCountry.Text = _userData.Country;

                txtCity.Text = _userData.City;

                // There is no neither-checked state after loading: false always selects Female.
                if (_userData.Gender)
                {
                    radioBtnMale.IsChecked = true;
                }
                else radioBtnFemale.IsChecked = true;


            }
        }

        #endregion "Control Events"
    }
}
