/*
 * Holds the SQLite connection that repositories run their queries on; the parameterless
 * constructor leaves it null.
 */
using SQLite;

// ReSharper disable InconsistentNaming

namespace TelvoNix.Core.Models.DatabaseRepository.Base
{

    public abstract class BaseRepository
    {
        protected readonly SQLiteAsyncConnection Database;

        public BaseRepository(SQLiteAsyncConnection database)
        {
            Database = database;
        }

        public BaseRepository()
        {
        }
    }
}
