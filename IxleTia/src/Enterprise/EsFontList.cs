/*
 * Pairs a list of font items with paging fields (CurrentPage, CountPerPage, TotalCount), an
 * EnterpriseId and an OrderField sort choice, inside BaseDataEntity's exception fields. Nothing
 * here computes or checks the paging values.
 */
using System.Collections.Generic;
using syneTia;
using IxleTia.Enum;

namespace IxleTia.Enterprise
{
    public class EsFontList : BaseDataEntity
    {
        public EsFontList() { }
        public EsFontList(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public EsFontList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public int EnterpriseId { get; set; }
        public int CurrentPage { get; set; }
        public int CountPerPage { get; set; }
        public int TotalCount { get; set; }
        public OrderField OrderField { get; set; }
        public List<EsFontItem> List { get; set; }
    }
}
