/*
 * Declares access to a SQLite database: its path, an async connection, closing it and deleting it.
 */
using SQLite;

namespace TelvoNix.Core.Interfaces
{
    public interface ISqlite
    {
        string GetDatabasePath();

        SQLiteAsyncConnection GetDatabaseConnection();

        bool CloseDatabaseConnection();

        bool DeleteDatabase();
    }
}
