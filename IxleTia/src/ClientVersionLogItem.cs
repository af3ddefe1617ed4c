/*
 * Stores one log line tied to a client version by its id, with an integer Type, and can be loaded
 * from a data reader.
 */
using syneTia;
using System.Data;

namespace IxleTia
{
    public class ClientVersionLogItem : BaseDataEntity
    {
        public ClientVersionLogItem()
        { }

        public ClientVersionLogItem(IDataReader dataReader) : base(dataReader)
        { }

        public int ClientVersionId { get; set; }
        public int Type { get; set; }
        public string Log { get; set; }
    }
}
