/*
 * Builds the Home page's user list in code and refreshes it whenever the page appears. Every cell
 * is a transparent frame around two side-by-side grids: tapping the details grid or the view icon
 * runs the list's view command, and the edit and delete icons run their own commands. Each command
 * is looked up on the list's binding context through a tapped behavior that also passes the row as
 * the parameter. Labels share one style, taken from page resources first and then application
 * resources.
 */
using GarlaLix.Behaviors;
using GarlaLix.Classes;
using GarlaLix.Services;
using GarlaLix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Home : ContentPage
    {
        /// <summary>
        /// Holds the list last fetched in ResetUserList; its inner collection is what the list
        /// displays.
        /// </summary>
        MyUserInformationList myUserInformationList;
        /// <summary>
        /// When true, the next appearance keeps the current list instead of refetching.
        /// ResetUserList clears it, so it skips only one reload.
        /// </summary>
        bool _wasEditAndDeletePressed = false;

        public Home()
        {
            InitializeComponent();
            // The list calls LoadUserCell whenever it needs a new cell, and bindings fill in each
            // row's data.
            UserList.ItemTemplate = new DataTemplate(LoadUserCell);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Reloading on every appearance picks up changes made while the page was hidden.
            ResetUserList();
        }

        void ResetUserList()
        {
            if (_wasEditAndDeletePressed == false)
            {
                // The list is refetched and its collection is handed to the list view as a fresh
                // ItemsSource.
                myUserInformationList = App.UserDetails.GetMyUserInformationList();
                UserList.ItemsSource = myUserInformationList.UserInformationList;
            }
            _wasEditAndDeletePressed = false;
        }

        /// <summary>
        /// Each call builds a new cell tree, and data comes only from bindings. The row splits
        /// 2.4:1, so details get about 71% of the width and actions about 29%.
        /// </summary>
        object LoadUserCell()
        {
            var detailsGrid = new Grid
            {
                Padding = new Thickness(0),
                RowSpacing = 0
            };
            // The 1:3:3 split gives the number column 1/7 of the details width and name and birth
            // data 3/7 each.
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            // Tapping anywhere in the details area views the horoscope, the same as the view icon.
            detailsGrid.Behaviors.Add(CreateTappedBehavior("BindingContext.ViewUserHoroscopeCommand"));

            var numLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 10),
                Style = GetCellLabelStyle()
            };
            numLabel.SetBinding(Label.TextProperty, new Binding("Num"));
            Grid.SetColumn(numLabel, 0);
            detailsGrid.Children.Add(numLabel);

            var nameLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 10),
                Style = GetCellLabelStyle()
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
            Grid.SetColumn(nameLabel, 1);
            detailsGrid.Children.Add(nameLabel);

            // Date of birth and birth time are stacked so both fit in one column.
            var birthStack = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 10),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            Grid.SetColumn(birthStack, 2);

            var dobLabel = new Label { Style = GetCellLabelStyle() };
            dobLabel.SetBinding(Label.TextProperty, new Binding("Dob"));
            birthStack.Children.Add(dobLabel);

            var birthTimeLabel = new Label { Style = GetCellLabelStyle() };
            birthTimeLabel.SetBinding(Label.TextProperty, new Binding("BirthTime"));
            birthStack.Children.Add(birthTimeLabel);

            detailsGrid.Children.Add(birthStack);

            // The three icons get equal thirds of the actions area.
            var actionsGrid = new Grid { ColumnSpacing = 0 };
            actionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            actionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            actionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // The actions grid goes in the right-hand column of rowGrid, and detailsGrid stays in
            // column 0.
            Grid.SetColumn(actionsGrid, 1);

            var viewGrid = new Grid();
            Grid.SetColumn(viewGrid, 0);
            viewGrid.Behaviors.Add(CreateTappedBehavior("BindingContext.ViewUserHoroscopeCommand"));
            viewGrid.Children.Add(new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 22,
                Aspect = Aspect.AspectFit,
                Source = ImageSource.FromFile("IconView.png")
            });
            actionsGrid.Children.Add(viewGrid);

            var editGrid = new Grid();
            Grid.SetColumn(editGrid, 1);
            editGrid.Behaviors.Add(CreateTappedBehavior("BindingContext.EditUserHoroscopeCommand"));
            editGrid.Children.Add(new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(3, 0, 3, 0),
                HeightRequest = 22,
                Aspect = Aspect.AspectFit,
                Source = ImageSource.FromFile("IconEdit.png")
            });
            actionsGrid.Children.Add(editGrid);

            var deleteGrid = new Grid();
            Grid.SetColumn(deleteGrid, 2);
            deleteGrid.Behaviors.Add(CreateTappedBehavior("BindingContext.DeleteUserHoroscopeCommand"));
            deleteGrid.Children.Add(new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 22,
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(0, 0, 3, 0),
                Source = ImageSource.FromFile("IconDelete.png")
            });
            actionsGrid.Children.Add(deleteGrid);

            var rowGrid = new Grid();
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.4, GridUnitType.Star) });
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            Grid.SetColumn(detailsGrid, 0);
            rowGrid.Children.Add(detailsGrid);
            rowGrid.Children.Add(actionsGrid);

            // Zero padding and transparent colours keep the frame from adding visible borders or
            // spacing around the row.
            var frame = new Frame
            {
                Padding = new Thickness(0),
                BorderColor = Color.Transparent,
                BackgroundColor = Color.Transparent,
                Content = rowGrid
            };

            return new ViewCell { View = frame };
        }

        /// <summary>
        /// Makes a new behavior on each call, so no instance is shared between views.
        /// </summary>
        ViewTappedButtonBehavior CreateTappedBehavior(string commandPath)
        {
            var behavior = new ViewTappedButtonBehavior();
            // With UserList as the source, a path like "BindingContext.EditUserHoroscopeCommand"
            // resolves against the list's binding context, not the row item.
            behavior.SetBinding(ViewTappedButtonBehavior.CommandProperty, new Binding(commandPath, source: UserList));
            // The path "." binds the whole binding context, not one of its properties, as the
            // command parameter.
            behavior.SetBinding(ViewTappedButtonBehavior.CommandParameterProperty, new Binding("."));
            behavior.SetValue(ViewTappedButtonBehavior.AnimationTypeProperty, AnimationType.Scale);
            return behavior;
        }

        /// <summary>
        /// Runs once for each label in a cell, four times per cell.
        /// </summary>
        Style GetCellLabelStyle()
        {
            // A style defined on the page takes precedence over the application-wide one with the
            // same key.
            if (Resources != null && Resources.TryGetValue("dataGridViewcellLabelStyle", out var pageStyle))
            {
                return (Style)pageStyle;
            }
            return (Style)Application.Current.Resources["dataGridViewcellLabelStyle"];
        }
    }
}
