/*
 * Declares no members of its own, so it carries only what BaseDataEntity supplies; its two
 * argument constructors forward there.
 */
using System.Data;
using syneTia;

namespace IxleTia.Statistics
{
    public class MembershipStatisList : BaseDataEntity
    {
        public MembershipStatisList() { }
        public MembershipStatisList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }
        public MembershipStatisList(IDataReader dataReader) : base(dataReader) { }
    }
}
