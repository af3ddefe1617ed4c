/*
 * Holds one log entry tied to a client version by ClientVersionId, with an integer Type and
 * free-text Log; the argument constructors pass straight to BaseDataEntity.
 */
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsClientVersionLogItem : BaseDataEntity
    {
        public EsClientVersionLogItem() { }
        public EsClientVersionLogItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsClientVersionLogItem(IDataReader dataReader) : base(dataReader) { }

        public int ClientVersionId { get; set; }
        public int Type { get; set; }
        public string Log { get; set; }
    }
}
