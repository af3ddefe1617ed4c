/*
 * Pairs a font ProductName with its ActivateCount, with only an empty constructor and an
 * IDataReader one that forwards to BaseDataEntity.
 */
using System.Data;
using syneTia;

namespace IxleTia.Statistics
{
    public class FontActivateStatisticsItem : BaseDataEntity
    {
        public FontActivateStatisticsItem() { }
        public FontActivateStatisticsItem(IDataReader dataReader) : base(dataReader) { }

        public string ProductName { get; set; }
        public int ActivateCount { get; set; }
    }
}
