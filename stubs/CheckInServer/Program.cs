// Starts the check-in server stand-in: dotnet run --project stubs/CheckInServer -- <port>
using System;
using System.Threading;

namespace CheckInServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = int.Parse(args[0]);
            Server.Start(port);
            Console.WriteLine($"Check-in server stand-in listening on http://127.0.0.1:{port}{Server.LogActionPath}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
