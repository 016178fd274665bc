using System.Threading.Tasks;
using Xamarin.Essentials;

namespace TelvoNix.Helpers
{
    public static class PermissionUtil
    {
        /// <summary>
        /// True when the camera may be used, asking the user once if it isn't granted yet.
        /// </summary>
        public static async Task<bool> CheckPermissionsForCameraAsync()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.Camera>();

            if (status != PermissionStatus.Granted)
                status = await Permissions.RequestAsync<Permissions.Camera>();

            return status == PermissionStatus.Granted;
        }
    }
}
