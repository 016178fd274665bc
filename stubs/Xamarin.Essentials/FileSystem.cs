// Stand-in for Xamarin.Essentials' FileSystem on a device: the app's private data folder.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>
        /// APP_DATA_DIRECTORY when it is set, else TelvoNix under the user's local data folder.
        /// </summary>
        public static string AppDataDirectory
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("APP_DATA_DIRECTORY")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TelvoNix");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
