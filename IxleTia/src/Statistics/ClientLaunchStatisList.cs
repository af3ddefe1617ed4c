/*
 * Collects ClientLaunchStatisItem rows with a DateStampFrom and DateStampTo pair kept as unparsed
 * strings. List begins null, and the bool, string and IDataReader constructors forward to
 * BaseDataEntity.
 */
using System.Collections.Generic;
using System.Data;
using syneTia;

namespace IxleTia.Statistics
{
    public class ClientLaunchStatisList : BaseDataEntity
    {
        public ClientLaunchStatisList() { }
        public ClientLaunchStatisList(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public ClientLaunchStatisList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public ClientLaunchStatisList(IDataReader dataReader) : base(dataReader) { }

        public string DateStampFrom { get; set; }
        public string DateStampTo { get; set; }

        public List<ClientLaunchStatisItem> List { get; set; }
    }
}
