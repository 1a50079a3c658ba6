/*
 * Builds the Home page in code. It creates a title view with a logo and two bound headings, two
 * page styles, an add-person toolbar item, and a grid holding a background image, search bar,
 * login and sync buttons, the person table and an ad banner. Every text, command and visibility is
 * bound by property name to the page's binding context. A name the context lacks leaves that value
 * unset without an exception.
 */
using GarlaLix.Behaviors;
using GarlaLix.Classes;
using GarlaLix.Interfaces;
using GarlaLix.Models;
using FFImageLoading.Forms;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Pages
{
    public partial class Home : ContentPage
    {
        /// <summary>
        /// The orange of the table header, the row separators and both action buttons.
        /// </summary>
        private static readonly Color AccentColor = Color.FromHex("#FF890B");

        private Image NavigationImage;
        private CustomSearchBar txtSearchBox;
        private ListView UserList;

        /// <summary>
        /// The two styles go into Resources before the header separators look one up, so GetStyle
        /// finds it. The search bar runs SearchCommand on each text change with the new text, while
        /// its search key passes the bar's Text through the bound parameter.
        /// </summary>
        private void InitializeComponent()
        {
            Appearing += ContentPage_Appearing;
            BackgroundColor = Color.White;

            // Title bar
            var titleLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0),
                Spacing = 0
            };

            NavigationImage = new Image
            {
                Source = "Topnavlogo.png",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFill,
                HeightRequest = 45
            };
            titleLayout.Children.Add(NavigationImage);

            var headLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                Margin = new Thickness(10, 0, 0, 0),
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var navHeadLabel = new Label { Style = GetStyle("Title"), FontSize = 16, MaxLines = 1 };
            navHeadLabel.SetBinding(Label.TextProperty, "NavHead");
            headLayout.Children.Add(new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                Content = navHeadLabel
            });

            headLayout.Children.Add(new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = Color.WhiteSmoke
            });

            var subHeadLabel = new Label { Style = GetStyle("SubTitle"), FontSize = 16, MaxLines = 1 };
            subHeadLabel.SetBinding(Label.TextProperty, "SubHead");
            headLayout.Children.Add(subHeadLabel);

            titleLayout.Children.Add(headLayout);
            NavigationPage.SetTitleView(this, titleLayout);

            // Page resources
            var headerBoxViewStyle = new Style(typeof(BoxView));
            headerBoxViewStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 8, 0, 8) });
            headerBoxViewStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
            headerBoxViewStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 1d });
            headerBoxViewStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand });
            headerBoxViewStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            headerBoxViewStyle.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.6 });
            Resources.Add("dataGridHeaderBoxViewStyle", headerBoxViewStyle);

            var cellLabelStyle = new Style(typeof(Label));
            cellLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            cellLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.White });
            cellLabelStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            cellLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            cellLabelStyle.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
            Resources.Add("dataGridViewcellLabelStyle", cellLabelStyle);

            // Toolbar
            var addUserItem = new ToolbarItem
            {
                IconImageSource = "IconAdd.png",
                Priority = 2,
                Order = ToolbarItemOrder.Primary
            };
            addUserItem.SetBinding(MenuItem.CommandProperty, "AddUserCommand");
            ToolbarItems.Add(addUserItem);

            // Content
            var rootGrid = new Grid();
            rootGrid.Children.Add(new CachedImage
            {
                Aspect = Aspect.Fill,
                Source = ImageSource.FromFile("FortuneBg"),
                CacheDuration = TimeSpan.FromDays(50)
            });

            var mainGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var bodyGrid = new Grid
            {
                Margin = new Thickness(0, 10, 0, 10),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            Grid.SetRow(bodyGrid, 0);

            // Search box
            txtSearchBox = new CustomSearchBar
            {
                Margin = new Thickness(10, 0),
                Style = GetStyle("SearchBarStyle")
            };
            Grid.SetRow(txtSearchBox, 0);
            txtSearchBox.SetBinding(SearchBar.PlaceholderProperty, "TextSearchBox");
            txtSearchBox.SetBinding(SearchBar.SearchCommandProperty, "SearchCommand");
            txtSearchBox.SetBinding(SearchBar.SearchCommandParameterProperty, new Binding("Text", source: txtSearchBox));
            txtSearchBox.Behaviors.Add(new SearchBarTextChangedBehavior());
            bodyGrid.Children.Add(txtSearchBox);

            // Login and sync buttons
            bodyGrid.Children.Add(CreateActionLayout("LoginGridVisible", "OpenLoginPageCommand", "User", "LoginHead", false));
            bodyGrid.Children.Add(CreateActionLayout("SyncGridVisible", "SyncUserCommand", "SyncIcon", "SyncHead", true));

            // User table
            var tableLayout = new StackLayout
            {
                Padding = new Thickness(10),
                Spacing = 0
            };
            Grid.SetRow(tableLayout, 2);

            var loginSubHeadLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(10, 0, 10, 10),
                Style = GetStyle("LabelContentPageSubtitle")
            };
            loginSubHeadLabel.SetBinding(Label.TextProperty, "LoginSubHead");
            tableLayout.Children.Add(loginSubHeadLabel);

            var tableFrame = new Frame
            {
                BackgroundColor = Color.Transparent,
                BorderColor = Color.Transparent,
                Margin = new Thickness(0, 10, 0, 0),
                Padding = new Thickness(0),
                CornerRadius = 1
            };

            var tableGrid = new Grid
            {
                Padding = new Thickness(0),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var headerLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0),
                BackgroundColor = AccentColor
            };
            Grid.SetRow(headerLayout, 0);

            var headerGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(40) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) }
                }
            };

            var numberHeader = CreateHeaderLabel(0);
            numberHeader.Text = "#";
            headerGrid.Children.Add(numberHeader);

            var nameHeader = CreateHeaderLabel(1);
            nameHeader.SetBinding(Label.TextProperty, "NameHeading");
            headerGrid.Children.Add(nameHeader);

            var dateHeader = CreateHeaderLabel(2);
            dateHeader.SetBinding(Label.TextProperty, "DateHeading");
            headerGrid.Children.Add(dateHeader);

            var actionHeader = CreateHeaderLabel(3);
            actionHeader.SetBinding(Label.TextProperty, "ActionHeading");
            headerGrid.Children.Add(actionHeader);

            for (int column = 0; column < 3; column++)
            {
                var separator = new BoxView { Style = GetStyle("dataGridHeaderBoxViewStyle") };
                Grid.SetColumn(separator, column);
                headerGrid.Children.Add(separator);
            }

            headerLayout.Children.Add(headerGrid);
            tableGrid.Children.Add(headerLayout);

            UserList = new ListView
            {
                SeparatorVisibility = SeparatorVisibility.Default,
                SelectionMode = ListViewSelectionMode.None,
                HasUnevenRows = true,
                SeparatorColor = AccentColor
            };
            Grid.SetRow(UserList, 1);
            UserList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "UserDetails");
            tableGrid.Children.Add(UserList);

            tableFrame.Content = tableGrid;
            tableLayout.Children.Add(tableFrame);
            bodyGrid.Children.Add(tableLayout);

            mainGrid.Children.Add(bodyGrid);

            // Ad banner
            var bannerLayout = new StackLayout();
            Grid.SetRow(bannerLayout, 1);
            bannerLayout.Children.Add(new AdBanner
            {
                HeightRequest = 50,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            });
            mainGrid.Children.Add(bannerLayout);

            rootGrid.Children.Add(mainGrid);
            Content = rootGrid;
        }

        /// <summary>
        /// Builds one logo-and-button block. The button is a Frame made tappable by
        /// ViewTappedButtonBehavior, since a Frame has no command of its own.
        /// </summary>
        private StackLayout CreateActionLayout(string visibleBinding, string commandBinding, string iconSource, string textBinding, bool centerText)
        {
            var layout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 10, 0, 5)
            };
            // Both action blocks sit in row 1 of the body grid on top of each other; their bound
            // IsVisible values decide which one shows.
            Grid.SetRow(layout, 1);
            layout.SetBinding(VisualElement.IsVisibleProperty, visibleBinding);

            layout.Children.Add(new Image
            {
                HeightRequest = 40,
                Aspect = Aspect.AspectFit,
                Source = "ObralinLogo.png"
            });

            var buttonFrame = new Frame
            {
                Padding = new Thickness(40, 2),
                HeightRequest = 40,
                CornerRadius = 24,
                BorderColor = AccentColor,
                BackgroundColor = AccentColor,
                HorizontalOptions = LayoutOptions.Center
            };

            var tappedBehavior = new ViewTappedButtonBehavior();
            tappedBehavior.SetBinding(ViewTappedButtonBehavior.CommandProperty, commandBinding);
            // A tap scales the frame to 0.9 and back before the bound command runs.
            tappedBehavior.SetValue(ViewTappedButtonBehavior.AnimationTypeProperty, AnimationType.Scale);
            buttonFrame.Behaviors.Add(tappedBehavior);

            var buttonLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            buttonLayout.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 27,
                WidthRequest = 27,
                Source = iconSource
            });

            var buttonLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                FontSize = 16
            };
            // Only the sync block passes true here.
            if (centerText)
            {
                buttonLabel.HorizontalTextAlignment = TextAlignment.Center;
            }
            Grid.SetColumn(buttonLabel, 1);
            buttonLabel.SetBinding(Label.TextProperty, textBinding);
            buttonLayout.Children.Add(buttonLabel);

            buttonFrame.Content = buttonLayout;
            layout.Children.Add(buttonFrame);
            return layout;
        }

        private Label CreateHeaderLabel(int column)
        {
            var label = new Label
            {
                Margin = new Thickness(0, 10, 0, 10),
                Style = GetStyle("Title"),
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(label, column);
            return label;
        }

        private Style GetStyle(string key)
        {
            // Page resources are searched before application resources; a missing key or a value
            // that is not a Style returns null, leaving the control's style unset.
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value as Style;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value as Style;
            }
            return null;
        }
    }
}
