// Stand-in for Xamarin.Essentials' VersionTracking: the current version is the running app's.
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        public static string CurrentVersion => Assembly.GetEntryAssembly()?.GetName().Version?.ToString();

        public static void Track()
        {
        }
    }
}
