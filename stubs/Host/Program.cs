// Starts the app on the host: dotnet run --project stubs/Host
using System;
using Xamarin.Forms;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            var app = AppHost.Start();
            Console.WriteLine($"Opened {((NavigationPage)app.MainPage).CurrentPage.GetType().Name}. Press Enter to quit.");
            Console.ReadLine();
        }
    }
}
