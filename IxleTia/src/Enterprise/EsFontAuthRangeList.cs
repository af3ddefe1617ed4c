/*
 * Wraps a list of authorization range items so the collection carries BaseDataEntity's exception
 * fields; List stays null until assigned, and the bool, string and IDataReader constructors only
 * forward to the base.
 */
using System.Collections.Generic;
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsFontAuthRangeList : BaseDataEntity
    {
        public EsFontAuthRangeList() { }
        public EsFontAuthRangeList(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public EsFontAuthRangeList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsFontAuthRangeList(IDataReader dataReader) : base(dataReader) { }

        public List<EsFontAuthRangeItem> List { get; set; }
    }
}
