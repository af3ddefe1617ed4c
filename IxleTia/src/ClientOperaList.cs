/*
 * Groups ClientOperaItem records under a BaseDataEntity so a list result can also carry error
 * state; List stays null until it is assigned.
 */
using syneTia;
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    public class ClientOperaList : BaseDataEntity
    {
        public ClientOperaList()
        { }

        public ClientOperaList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        { }

        public ClientOperaList(IDataReader dataReader) : base(dataReader)
        { }

        public List<ClientOperaItem> List { get; set; }
    }
}
