/*
 * Pairs a Count with a ClientOemTag as one row that ClientLaunchStatisList collects; argument
 * constructors pass to BaseDataEntity.
 */
using System.Data;
using syneTia;

namespace IxleTia.Statistics
{
    public class ClientLaunchStatisItem : BaseDataEntity
    {
        public ClientLaunchStatisItem() { }
        public ClientLaunchStatisItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public ClientLaunchStatisItem(IDataReader dataReader) : base(dataReader) { }

        public int Count { get; set; }
        public string ClientOemTag { get; set; }
    }
}
