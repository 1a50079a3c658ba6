// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): what Xamarin.Forms core needs from a
// platform to run here with no screen. Pages get Appearing as a phone shows them; animations finish at once;
// focus requests are granted; the main thread is the caller's.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Android.Content.Context Context { get; private set; }

        /// <summary>
        /// The idiom is fixed to Phone and the platform services are the stubs below, where the
        /// real Forms.Init takes them from the device.
        /// </summary>
        public static void Init(Android.Content.Context activity, Android.OS.Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new Platform.Android.PlatformServices();
            Device.Info = new Platform.Android.DeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResourcesProvider>();
            DependencyService.Register<IDeserializer, Platform.Android.Deserializer>();
            // Scans the loaded assemblies, the app's [assembly: Dependency] registrations among them.
            Registrar.RegisterAll(new Type[0]);
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application _application;

        protected void LoadApplication(Application application)
        {
            _application = application;
            Application.SetCurrentApplication(application);
            new Navigator(application).Show(application.MainPage);
        }

        protected override void OnStart()
        {
            base.OnStart();
            _application?.SendStart();
        }

        // The back key goes to the page on top, as on a phone; a page that does not take it lets the activity finish.
        public override void OnBackPressed()
        {
            var navigation = _application.MainPage.Navigation;
            var top = navigation.ModalStack.Count > 0 ? navigation.ModalStack.Last() : _application.MainPage;
            if (!top.SendBackButtonPressed())
                base.OnBackPressed();
        }
    }

    // The platform's navigation: modal pages, and Appearing for each page as it comes to be shown.
    class Navigator : INavigation
    {
        readonly Application _application;
        readonly List<Page> _modalStack = new List<Page>();

        public Navigator(Application application)
        {
            _application = application;
            _application.DescendantAdded += (sender, e) => Attach(e.Element);
        }

        public void Show(Page page)
        {
            ((NavigationProxy)page.Navigation).Inner = this;
            Attach(page);
            page.SendAppearing();
        }

        void Attach(Element element)
        {
            foreach (var child in new[] { element }.Concat(element.Descendants()))
            {
                if (child is VisualElement visualElement)
                {
                    visualElement.FocusChangeRequested -= OnFocusChangeRequested;
                    visualElement.FocusChangeRequested += OnFocusChangeRequested;
                }
                if (child is FlyoutPage flyoutPage)
                {
                    flyoutPage.PropertyChanging -= OnDetailChanging;
                    flyoutPage.PropertyChanging += OnDetailChanging;
                    flyoutPage.PropertyChanged -= OnDetailChanged;
                    flyoutPage.PropertyChanged += OnDetailChanged;
                }
                if (child is NavigationPage navigationPage)
                {
                    navigationPage.Pushed -= OnPushed;
                    navigationPage.Pushed += OnPushed;
                    navigationPage.Popped -= OnPopped;
                    navigationPage.Popped += OnPopped;
                }
            }
        }

        static void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
        {
            ((IVisualElementController)sender).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, e.Focus);
            e.Result = true;
        }

        void OnDetailChanging(object sender, PropertyChangingEventArgs e)
        {
            var flyoutPage = (FlyoutPage)sender;
            if (e.PropertyName == nameof(FlyoutPage.Detail) && flyoutPage.Detail != null)
                flyoutPage.Detail.SendDisappearing();
        }

        void OnDetailChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var flyoutPage = (FlyoutPage)sender;
            if (e.PropertyName == nameof(FlyoutPage.Detail) && flyoutPage.Detail != null)
            {
                Attach(flyoutPage.Detail);
                flyoutPage.Detail.SendAppearing();
            }
        }

        void OnPushed(object sender, NavigationEventArgs e)
        {
            var navigationPage = (NavigationPage)sender;
            var stack = navigationPage.Navigation.NavigationStack;
            if (stack.Count > 1)
                stack[stack.Count - 2].SendDisappearing();
            Attach(e.Page);
            e.Page.SendAppearing();
        }

        void OnPopped(object sender, NavigationEventArgs e)
        {
            e.Page.SendDisappearing();
            ((NavigationPage)sender).CurrentPage.SendAppearing();
        }

        public IReadOnlyList<Page> ModalStack => _modalStack;

        public IReadOnlyList<Page> NavigationStack => new[] { _application.MainPage };

        public Task PushModalAsync(Page page) => PushModalAsync(page, true);

        public Task PushModalAsync(Page page, bool animated)
        {
            var below = _modalStack.Count > 0 ? _modalStack.Last() : _application.MainPage;
            _modalStack.Add(page);
            page.Parent = _application;
            below.SendDisappearing();
            Show(page);
            return Task.CompletedTask;
        }

        public Task<Page> PopModalAsync() => PopModalAsync(true);

        public Task<Page> PopModalAsync(bool animated)
        {
            var page = _modalStack.Last();
            _modalStack.Remove(page);
            page.SendDisappearing();
            page.Parent = null;
            (_modalStack.Count > 0 ? _modalStack.Last() : _application.MainPage).SendAppearing();
            return Task.FromResult(page);
        }

        const string GlobalPush = "PushAsync is not supported globally on Android, please use a NavigationPage.";

        public void InsertPageBefore(Page page, Page before) => throw new InvalidOperationException(GlobalPush);
        public Task<Page> PopAsync() => throw new InvalidOperationException(GlobalPush);
        public Task<Page> PopAsync(bool animated) => throw new InvalidOperationException(GlobalPush);
        public Task PopToRootAsync() => throw new InvalidOperationException(GlobalPush);
        public Task PopToRootAsync(bool animated) => throw new InvalidOperationException(GlobalPush);
        public Task PushAsync(Page page) => throw new InvalidOperationException(GlobalPush);
        public Task PushAsync(Page page, bool animated) => throw new InvalidOperationException(GlobalPush);
        public void RemovePage(Page page) => throw new InvalidOperationException(GlobalPush);
    }

    class NoScreenTicker : Ticker
    {
        // No screen refreshes here, so animations jump to their end.
        public override bool SystemEnabled => false;

        protected override void EnableTimer()
        {
        }

        protected override void DisableTimer()
        {
        }
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    // Application.Properties, kept in the app's files folder as a phone keeps them.
    class Deserializer : IDeserializer
    {
        static string PropertyStore => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PropertyStore.forms");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            if (!File.Exists(PropertyStore))
                return Task.FromResult<IDictionary<string, object>>(null);
            using (var stream = File.OpenRead(PropertyStore))
                return Task.FromResult((IDictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(stream));
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            using (var stream = File.Create(PropertyStore))
                new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(stream, new Dictionary<string, object>(properties));
            return Task.CompletedTask;
        }
    }

    class DeviceInfo : Xamarin.Forms.Internals.DeviceInfo
    {
        /// <summary>
        /// The screen is a fixed 1080x1920 at scale 3, where the real DeviceInfo reports the actual
        /// display.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    class PlatformServices : IPlatformServices
    {
        /// <summary>
        /// IsInvokeRequired is always false here, and BeginInvokeOnMainThread runs the action at
        /// once on the calling thread. On Android it is posted to the main looper.
        /// </summary>
        public bool IsInvokeRequired => false;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light, where Android reports the device's night mode setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => action();

        public Ticker CreateTicker() => new NoScreenTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>
        /// The size is capped at a fixed 100 by 20, where the real platform measures the native
        /// view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            new SizeRequest(new Size(Math.Min(widthConstraint, 100), Math.Min(heightConstraint, 20)));

        /// <summary>
        /// The cancellation token is ignored here, unlike the real platform.
        /// </summary>
        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
                return await client.GetStreamAsync(uri);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        /// <summary>
        /// The URI is only printed, where Android opens it in another app.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("Browser: " + uri);

        public void QuitApplication()
        {
        }

        /// <summary>
        /// The callback runs on a thread-pool timer thread, not on the main thread as on Android.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
        }
    }
}
