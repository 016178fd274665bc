/*
 * Repository for the DbUser table, with the same two constructors and no extra queries.
 */
using SQLite;
using TelvoNix.Core.Models.Database;
using TelvoNix.Core.Models.DatabaseRepository.Base;

namespace TelvoNix.Core.Models.DatabaseRepository
{
    public class UserRepository : TableRepository<DbUser>
    {
        public UserRepository(SQLiteAsyncConnection database) : base(database)
        {
        }

        public UserRepository()
        {
        }
    }
}
