/*
 * Android launcher activity that starts the shared Forms app; the popup plugin and Forms are
 * initialized before LoadApplication builds App, so pages can use both.
 */
using Android.App;
using Android.OS;

namespace GarlaLix.Droid
{
    [Activity(Label = "GarlaLix", MainLauncher = true)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Rg.Plugins.Popup.Popup.Init(this);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }
    }
}
