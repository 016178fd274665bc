// Stand-in for Xamarin.Essentials' Connectivity: network access as this machine's OS reports it,
// with an airplane mode a test can switch.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access)
        {
            NetworkAccess = access;
        }

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        static bool _airplaneMode;

        static Connectivity()
        {
            NetworkChange.NetworkAddressChanged += (sender, e) => OnChanged();
        }

        /// <summary>
        /// Internet while a network interface other than loopback is up, else None.
        /// </summary>
        public static NetworkAccess NetworkAccess =>
            !_airplaneMode && UpInterfaces().Any() ? NetworkAccess.Internet : NetworkAccess.None;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        /// <summary>
        /// Turns every connection off or lets the OS's connections back, as a phone's airplane
        /// mode does.
        /// </summary>
        public static void SetAirplaneMode(bool on)
        {
            _airplaneMode = on;
            OnChanged();
        }

        static IEnumerable<NetworkInterface> UpInterfaces()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Where(i =>
                i.OperationalStatus == OperationalStatus.Up && i.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        }

        static void OnChanged()
        {
            ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(NetworkAccess));
        }
    }
}
