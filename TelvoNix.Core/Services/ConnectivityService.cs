using Xamarin.Essentials;

namespace TelvoNix.Core.Services
{
	public static class ConnectivityService
	{
		/// <summary>
		/// True only when Xamarin.Essentials reports full internet access; local or constrained
		/// access counts as offline.
		/// </summary>
		public static bool IsInternetAvailable()
		{
			var isAvailable = false;

			var current = Connectivity.NetworkAccess;

			if (current == NetworkAccess.Internet)
			{
				isAvailable = true;
			}

			return isAvailable;
		}
	}
}
