/*
 * Shares one check-in server across all tests, started lazily on a free loopback port, and gives
 * each test a new data folder through an environment variable. Tests run one at a time because
 * they share this server, its request list and the process-wide settings.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelvoNix.Tests
{
    /// <summary>
    /// The check-in server stand-in on a free loopback port, and a fresh app data folder a test.
    /// </summary>
    public static class TestEnvironment
    {
        /// <summary>
        /// The factory sets Port as it starts the server, so Port stays 0 until Server or ServerUrl
        /// is first read.
        /// </summary>
        static readonly Lazy<CheckInServer.Server> _server = new Lazy<CheckInServer.Server>(() => CheckInServer.Server.Start(Port = FreePort()));

        public static int FreePort()
        {
            // Binding port 0 lets the OS choose a free port. The probe is stopped before returning
            // so the caller can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static int Port { get; private set; }

        public static CheckInServer.Server Server => _server.Value;

        public static string ServerUrl
        {
            get
            {
                // Server is read only to force the start, so Port is set before it is formatted
                // into the URL.
                _ = Server;
                return $"http://127.0.0.1:{Port}";
            }
        }

        public static void NewDataFolder()
        {
            // A GUID names the folder under the temp path, and the folder is not created here.
            var folder = Path.Combine(Path.GetTempPath(), "telvonix-tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("APP_DATA_DIRECTORY", folder);
        }
    }
}
