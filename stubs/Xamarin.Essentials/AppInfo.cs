// Stand-in for Xamarin.Essentials (its build for this machine throws): the package name comes
// from the AndroidManifest.xml packaged beside the app.
using System;
using System.IO;
using System.Xml.Linq;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string PackageName =>
            (string)XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root.Attribute("package");
    }
}
