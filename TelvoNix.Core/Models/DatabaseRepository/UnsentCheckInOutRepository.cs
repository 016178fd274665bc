/*
 * Repository for the offline check-in/out queue table. The connection constructor creates the
 * table; the parameterless one leaves it without a connection.
 */
using SQLite;
using TelvoNix.Core.Models.Database;
using TelvoNix.Core.Models.DatabaseRepository.Base;

namespace TelvoNix.Core.Models.DatabaseRepository
{
    public class UnsentCheckInOutRepository : TableRepository<DbUnsentCheckInOut>
    {
        public UnsentCheckInOutRepository(SQLiteAsyncConnection database) : base(database)
        {
        }

        public UnsentCheckInOutRepository()
        {
        }
    }
}
