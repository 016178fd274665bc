/*
 * Base for stored rows: each gets an auto-incremented integer primary key, serialized as id.
 */
using SQLite;
using TelvoNix.Core.Helpers;
using Newtonsoft.Json;

namespace TelvoNix.Core.Models.Database.Base
{
    public abstract class TableModel : BindableBase
    {
        [PrimaryKey, AutoIncrement]
        [JsonProperty("id")]
        public int Id { get; set; }
    }
}
