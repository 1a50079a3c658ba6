// Stand-in for what the app calls of Mono.Android (Android is not on these machines):
// an Activity with the lifecycle the phone drives, its Context and Bundle, and Toast, which shows its text on the console.
using System;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content
{
    public class Context
    {
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Android.Content.Context
    {
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
        }

        // What the phone does to start an activity. The app's files directory (Personal, as Xamarin maps it) is there
        // before the app runs.
        public void PerformCreate(Android.OS.Bundle savedInstanceState)
        {
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            OnCreate(savedInstanceState);
        }

        public void PerformStart() => OnStart();
    }
}

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast
    {
        readonly string _text;

        Toast(string text)
        {
            _text = text;
        }

        public static Toast MakeText(Android.Content.Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Console.WriteLine("Toast: " + _text);
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // Ids come from the app's own Resource class; there is no library resource to renumber here.
        public static void UpdateIdValues()
        {
        }
    }
}
