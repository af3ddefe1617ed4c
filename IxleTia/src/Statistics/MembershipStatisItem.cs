/*
 * Holds three counts, MembershipCount, TrialCount and ValidMembershipCount, as separate integers
 * with no check that they agree. The bool, string and IDataReader constructors forward to
 * BaseDataEntity.
 */
using System.Data;
using syneTia;

namespace IxleTia.Statistics
{
    public class MembershipStatisItem : BaseDataEntity
    {
        public MembershipStatisItem() { }
        public MembershipStatisItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public MembershipStatisItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }
        public MembershipStatisItem(IDataReader dataReader) : base(dataReader) { }

        public int MembershipCount { get; set; }
        public int TrialCount { get; set; }
        public int ValidMembershipCount { get; set; }
    }
}
