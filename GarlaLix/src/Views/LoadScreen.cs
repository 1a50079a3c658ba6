/*
 * Shows a popup that a tap outside cannot close, holding a centered, running 60-by-60 activity
 * indicator; it is built in code unless a resource loader or XAML file provider supplies the XAML.
 */
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;
using Xamarin.Forms.Xaml.Internals;

namespace GarlaLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadScreen : Rg.Plugins.Popup.Pages.PopupPage
    {
        public LoadScreen()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            if (ResourceLoader.IsEnabled && ResourceLoader.CanProvideContentFor(new ResourceLoader.ResourceLoadingQuery { AssemblyName = typeof(LoadScreen).GetTypeInfo().Assembly.GetName(), ResourcePath = "Views/LoadScreen.xaml", Instance = this }))
            {
                __InitComponentRuntime();
                return;
            }
            if (XamlLoader.XamlFileProvider != null && XamlLoader.XamlFileProvider(GetType()) != null)
            {
                __InitComponentRuntime();
                return;
            }
            ActivityIndicator indicator;
            VisualDiagnostics.RegisterSourceInfo(indicator = new ActivityIndicator(), new Uri(@"Views\LoadScreen.xaml;assembly=GarlaLix", UriKind.RelativeOrAbsolute), 14, 10);
            Grid grid;
            VisualDiagnostics.RegisterSourceInfo(grid = new Grid(), new Uri(@"Views\LoadScreen.xaml;assembly=GarlaLix", UriKind.RelativeOrAbsolute), 13, 6);
            VisualDiagnostics.RegisterSourceInfo(this, new Uri(@"Views\LoadScreen.xaml;assembly=GarlaLix", UriKind.RelativeOrAbsolute), 2, 2);
            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            SetValue(CloseWhenBackgroundIsClickedProperty, false);
            grid.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            grid.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
            indicator.SetValue(ActivityIndicator.IsRunningProperty, true);
            indicator.SetValue(VisualElement.HeightRequestProperty, 60.0);
            indicator.SetValue(VisualElement.WidthRequestProperty, 60.0);
            indicator.SetValue(ActivityIndicator.ColorProperty, Color.FromRgba(255, 212, 141, 255));
            grid.Children.Add(indicator);
            SetValue(ContentProperty, grid);
        }

        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(LoadScreen));
        }
    }
}
