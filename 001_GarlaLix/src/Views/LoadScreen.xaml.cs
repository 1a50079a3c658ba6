using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Views
{
  
      [XamlCompilation (XamlCompilationOptions.Compile)]
      public partial class LoadScreen : Rg.Plugins.Popup.Pages.PopupPage
      {
                /// <summary>
                /// A popup page holding only a centred loading spinner.
                /// </summary>
                public LoadScreen ()
                {
                        InitializeComponent ();
                }

      /// <summary>
      /// Builds the spinner tree in code unless a runtime XAML source is available, in which case
      /// the XAML is loaded instead.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
      private void InitializeComponent ()
      {
                        // When a resource loader can supply Views/LoadScreen.xaml, the page is
                        // built from that at runtime. The return stops the compiled tree below
                        // from being built a second time.
                        if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled && Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor (new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery { AssemblyName = typeof(LoadScreen).GetTypeInfo ().Assembly.GetName (), ResourcePath = "Views/LoadScreen.xaml", Instance = this })) {
                                __InitComponentRuntime();
                                return;
                        }
        // Same early exit when a XAML file provider returns content for this type.
        if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider (base.GetType ()) != null) {
                                __InitComponentRuntime();
        return;
        }
        Xamarin.Forms.ActivityIndicator indicator;
        // The two numbers are the line and column of each element in LoadScreen.xaml, recorded for
        // visual diagnostics.
        Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (indicator=new global::Xamarin.Forms.ActivityIndicator(), new System.Uri (@"Views\LoadScreen.xaml;assembly=GarlaLix", System.UriKind.RelativeOrAbsolute), 14, 10);
        Xamarin.Forms.Grid grid;
        Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (grid=new global::Xamarin.Forms.Grid(), new System.Uri (@"Views\LoadScreen.xaml;assembly=GarlaLix", System.UriKind.RelativeOrAbsolute), 13, 6);
        GarlaLix.Views.LoadScreen page;
        Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (page=this, new System.Uri (@"Views\LoadScreen.xaml;assembly=GarlaLix", System.UriKind.RelativeOrAbsolute), 2, 2);
        // Reuses any name scope already attached to the page, or creates one.
        global::Xamarin.Forms.Internals.INameScope nameScope = global::Xamarin.Forms.Internals.NameScope.GetNameScope((global::Xamarin.Forms.BindableObject)page) ?? new global::Xamarin.Forms.Internals.NameScope();
        global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)page, nameScope);
        // Tapping outside the popup does not dismiss it, so the spinner stays until code closes
        // the popup.
        page.SetValue (Rg.Plugins.Popup.Pages.PopupPage.CloseWhenBackgroundIsClickedProperty, (object)false);
        ((global::Xamarin.Forms.BindableObject)grid).SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, (object)global::Xamarin.Forms.LayoutOptions.Center);
        ((global::Xamarin.Forms.BindableObject)grid).SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, (object)global::Xamarin.Forms.LayoutOptions.Center);
        ((global::Xamarin.Forms.BindableObject)indicator).SetValue (global::Xamarin.Forms.ActivityIndicator.IsRunningProperty, (object)true);
        ((global::Xamarin.Forms.BindableObject)indicator).SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, (object)60.0);
        ((global::Xamarin.Forms.BindableObject)indicator).SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, (object)60.0);
        ((global::Xamarin.Forms.BindableObject)indicator).SetValue (global::Xamarin.Forms.ActivityIndicator.ColorProperty, (object)Xamarin.Forms.Color.FromRgba (255, 212, 141, 255));
        ((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.View>)grid.Children).Add (indicator);
        // Content is assigned last, after the indicator has been added to the grid.
        page.SetValue (global::Xamarin.Forms.ContentPage.ContentProperty, (object)grid);
      }

      private void __InitComponentRuntime ()
      {
              Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(GarlaLix.Views.LoadScreen));
      }
    }

}
