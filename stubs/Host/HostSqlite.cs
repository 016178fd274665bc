// The head's ISqlite: the database file in the app's data folder.
using System.IO;
using SQLite;
using TelvoNix.Core.Interfaces;
using Xamarin.Essentials;

namespace Host
{
    public class HostSqlite : ISqlite
    {
        SQLiteAsyncConnection _connection;

        public string GetDatabasePath() => Path.Combine(FileSystem.AppDataDirectory, "TelvoNix.db3");

        public SQLiteAsyncConnection GetDatabaseConnection() => _connection = new SQLiteAsyncConnection(GetDatabasePath());

        public bool CloseDatabaseConnection()
        {
            _connection?.CloseAsync().Wait();
            _connection = null;
            return true;
        }

        public bool DeleteDatabase()
        {
            CloseDatabaseConnection();
            File.Delete(GetDatabasePath());
            return true;
        }
    }

    /// <summary>
    /// The stand-in scanner has a torch.
    /// </summary>
    public class HostTorch : ITorchAvailable
    {
        public bool IsTorchAvailable() => true;
    }
}
