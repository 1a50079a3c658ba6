// Stand-in for Xamarin.Essentials (its build for this machine throws): opens an asset packaged
// with the app under Assets/.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static Task<Stream> OpenAppPackageFileAsync(string filename)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Assets", filename);
            if (!File.Exists(path))
                throw new FileNotFoundException("Asset not found: " + filename, filename);
            return Task.FromResult<Stream>(File.OpenRead(path));
        }
    }
}
