/*
 * Opens one SQLite connection from the platform ISqlite and shares it between the user and unsent
 * check-in/out repositories, whose constructors create their tables on it.
 */
using SQLite;
using TelvoNix.Core.Interfaces;
using TelvoNix.Core.Models.DatabaseRepository;

namespace TelvoNix.Core.Services
{
    public class DatabaseService
    {
        public UserRepository User { get; }

        public UnsentCheckInOutRepository UnsentCheckInOut { get; }

        public DatabaseService(ISqlite sqlite)
        {
            SQLiteAsyncConnection connection = sqlite.GetDatabaseConnection();
            User = new UserRepository(connection);
            UnsentCheckInOut = new UnsentCheckInOutRepository(connection);
        }
    }
}
