/*
 * Generic create, read, update and delete over one SQLite table of a TableModel type, all through
 * the shared async connection. Saving picks update or insert by Id.
 */
using TelvoNix.Core.Models.Database.Base;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TelvoNix.Core.Models.DatabaseRepository.Base
{
    public class TableRepository<T> : BaseRepository where T : TableModel, new()
    {
        protected TableMapping TableMapping;

        public TableRepository(SQLiteAsyncConnection database) : base(database)
        {
            // Blocks until the table exists, so the repository can be queried as soon as it is
            // built. With a null connection this step is skipped.
            database?.CreateTableAsync<T>().Wait();

            TableMapping = new TableMapping(typeof(T));
        }

        /// <summary>
        /// Leaves Database and TableMapping unset, so the data methods need an instance built with
        /// a connection.
        /// </summary>
        public TableRepository()
        {
        }

        public async Task<List<T>> GetAllDataAsync()
        {
            return await Database.Table<T>().ToListAsync();
        }

        public async Task SaveDataAsync(T item)
        {
            // Id 0 marks a new row. sqlite-net fills in the auto-increment Id on insert, so saving
            // the same object again updates it.
            if (item.Id != 0)
                await Database.UpdateAsync(item);
            else
                await Database.InsertAsync(item);
        }

        public async Task DeleteDataAsync(T instance)
        {
            await Database.DeleteAsync(instance);
        }

        public async Task DeleteDataAsync(int id)
        {
            await Database.DeleteAsync(id, TableMapping);
        }

        public async Task<T> GetDataAsync(int id)
        {
            return await Database.Table<T>().Where(i => i.Id == id).FirstAsync();
        }

        public async Task<int> GetDataCount()
        {
            return await Database.Table<T>().CountAsync();
        }

        public async Task DeleteAllData()
        {
            await Database.DeleteAllAsync<T>();
        }

        public async Task DropTable()
        {
            await Database.DropTableAsync<T>();
        }
    }
}
