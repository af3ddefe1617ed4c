/*
 * Holds a named authorization range owned by an enterprise, with its Content kept as text that
 * nothing here parses; constructors forward exception or reader arguments to BaseDataEntity.
 */
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsFontAuthRangeItem : BaseDataEntity
    {
        public EsFontAuthRangeItem() { }
        public EsFontAuthRangeItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }
        public EsFontAuthRangeItem(IDataReader dataReader) : base(dataReader) { }

        public string Name { get; set; }
        public string Content { get; set; }
        public int EnterpriseId { get; set; }
    }
}
