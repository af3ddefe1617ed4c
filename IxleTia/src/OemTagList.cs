/*
 * Entity wrapping a list of OemTagItem so the inherited error flags accompany the collection.
 */
using System.Collections.Generic;

using System.Data;
using syneTia;
using IxleTia;

namespace IxleTia
{
    public class OemTagList : BaseDataEntity
    {
        public OemTagList()
        {

        }

        public OemTagList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public OemTagList(IDataReader dataReader) : base(dataReader)
        {

        }

        /// <summary>
        /// Null until assigned; no constructor creates it.
        /// </summary>
        public List<OemTagItem> List { get; set; }
    }
}
