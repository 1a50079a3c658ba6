using Xamarin.Forms;

namespace GarlaLix.Behaviors
{
    /// <summary>Runs the search bar's SearchCommand at every change of its text, not only on its search key.</summary>
    public class SearchBarTextChangedBehavior : Behavior<SearchBar>
    {
        protected override void OnAttachedTo(SearchBar searchBar)
        {
            base.OnAttachedTo(searchBar);
            searchBar.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(SearchBar searchBar)
        {
            searchBar.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(searchBar);
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var searchBar = (SearchBar)sender;
            if (searchBar.SearchCommand != null && searchBar.SearchCommand.CanExecute(e.NewTextValue))
                searchBar.SearchCommand.Execute(e.NewTextValue);
        }
    }
}
