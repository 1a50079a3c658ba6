// Stand-in for Android's own part of a start: it creates the activity the app marks MainLauncher and drives its
// lifecycle as the phone does, then prints the texts of the page that is shown, one line a view.
// Each line read from standard input is a key the user presses: "back" is the back key.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Launcher
{
    public static class Phone
    {
        public static Activity Start()
        {
            var activityType = typeof(GarlaLix.Droid.MainActivity).Assembly.GetTypes()
                .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(activityType);
            activity.PerformCreate(null);
            activity.PerformStart();
            return activity;
        }

        /// <summary>The texts of what is on screen: the page on top, then any popups over it.</summary>
        public static List<string> Screen()
        {
            var lines = new List<string>();
            var mainPage = Application.Current.MainPage;
            var modalStack = mainPage.Navigation.ModalStack;
            Describe(modalStack.Count > 0 ? modalStack[modalStack.Count - 1] : mainPage, lines);
            foreach (var popup in PopupNavigation.Instance.PopupStack)
                Describe(popup, lines);
            return lines;
        }

        static void Describe(Element element, List<string> lines)
        {
            if (element is VisualElement visualElement && !visualElement.IsVisible)
                return;
            switch (element)
            {
                case Page page when !string.IsNullOrEmpty(page.Title):
                    lines.Add("== " + page.Title);
                    break;
                case Label label when !string.IsNullOrEmpty(label.Text):
                    lines.Add(label.Text);
                    break;
                case Button button:
                    lines.Add("[" + button.Text + "]");
                    break;
                case InputView input:
                    var text = input is Entry entry ? entry.Text ?? entry.Placeholder : input is SearchBar bar ? bar.Text ?? bar.Placeholder : ((Editor)input).Text;
                    lines.Add("[" + text + "]");
                    break;
                case ListView listView:
                    foreach (var cell in listView.TemplatedItems)
                    {
                        var row = new List<string>();
                        Describe(cell, row);
                        lines.Add(string.Join(" | ", row));
                    }
                    return;
            }
            IEnumerable<Element> children = element switch
            {
                NavigationPage navigationPage => new[] { navigationPage.CurrentPage },
                FlyoutPage flyoutPage => new Element[] { flyoutPage.Flyout, flyoutPage.Detail },
                TabbedPage tabbedPage => tabbedPage.Children,
                ViewCell viewCell => new[] { viewCell.View },
                _ => ((IElementController)element).LogicalChildren
            };
            foreach (var child in children.Where(c => c != null))
                Describe(child, lines);
        }

        public static void Main()
        {
            var activity = Start();
            Print();
            string key;
            while (!activity.IsFinishing && (key = Console.ReadLine()) != null)
            {
                if (key.Trim() == "back")
                    activity.OnBackPressed();
                Print();
            }
        }

        static void Print()
        {
            foreach (var line in Screen())
                Console.WriteLine(line);
            Console.WriteLine();
        }
    }
}
