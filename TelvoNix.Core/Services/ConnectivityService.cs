/*
 * Reports whether the device currently has internet access through Xamarin.Essentials; any other
 * NetworkAccess state gives false.
 */
using Xamarin.Essentials;

namespace TelvoNix.Core.Services
{
	public static class ConnectivityService
	{
		public static bool IsInternetAvailable()
		{
			var isAvailable = false;

			if (Connectivity.NetworkAccess == NetworkAccess.Internet)
			{
				isAvailable = true;
			}

			return isAvailable;
		}
	}
}
