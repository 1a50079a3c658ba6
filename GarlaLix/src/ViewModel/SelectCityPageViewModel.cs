/*
 * Backs the city picker. Each search fills SearchCity from the local database. Choosing a city
 * copies its name, country, coordinates, directions and time zone into the person given to the
 * constructor, then raises CitySelected. The person is changed in place, so anyone holding that
 * object sees the new values once the event fires.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using GarlaLix.Models;
using Xamarin.Forms;
using static GarlaLix.Models.UserDataModel;

namespace GarlaLix.ViewModel
{
    /// <summary>Searches astrocity by name and fills the chosen city's details into the person.</summary>
    public class SelectCityPageViewModel : BaseViewModel
    {
        readonly UserData _userData;
        List<City> _searchCity = new List<City>();
        bool _stackMainVisible;

        public SelectCityPageViewModel(UserData userData)
        {
            _userData = userData;
            SearchCommand = new Command<string>(Search);
            SelectCityCommand = new Command<City>(SelectCity);
        }

        /// <summary>Raised once the city's details are in the person.</summary>
        public event Action CitySelected;

        public string TextSearchBox => "Search your birth place";
        public string LblCityHeading => "Cities";

        public List<City> SearchCity
        {
            get { return _searchCity; }
            set { SetProperty(ref _searchCity, value); }
        }

        public bool StackMainVisible
        {
            get { return _stackMainVisible; }
            set { SetProperty(ref _stackMainVisible, value); }
        }

        public ICommand SearchCommand { get; }
        public ICommand SelectCityCommand { get; }

        void Search(string text)
        {
            // Blank text clears the results without a database query; any other text is trimmed
            // before the search.
            SearchCity = string.IsNullOrWhiteSpace(text) ? new List<City>() : DependencyService.Get<ISQLite>().FindDirection(text.Trim());
            // The results area shows only when at least one city matched.
            StackMainVisible = SearchCity.Count > 0;
        }

        void SelectCity(City city)
        {
            _userData.City = city.Name;
            // The city holds only a country id, so the country name is looked up separately.
            _userData.Country = DependencyService.Get<ISQLite>().GetCountryName(city.CountryId);
            _userData.Longitude = city.Longitude;
            _userData.LongDir = city.LongDir;
            _userData.Latitude = city.Latitude;
            _userData.LatDir = city.LatDir;
            // The city's GmtDiff becomes the person's Timezone.
            _userData.Timezone = city.GmtDiff;
            CitySelected?.Invoke();
        }
    }
}
