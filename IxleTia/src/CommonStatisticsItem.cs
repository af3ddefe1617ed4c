/*
 * Holds totals for users, logins, fonts, font groups and font applications, some alongside
 * yesterday's or weekly figures. It is filled through the base data-reader constructor and has no
 * JSON factory.
 */
using syneTia;
using System.Data;

namespace IxleTia
{
    public class CommonStatisticsItem : BaseDataEntity
    {
        public CommonStatisticsItem()
        { }

        public CommonStatisticsItem(IDataReader dataReader) : base(dataReader)
        { }

        public int UserCount { get; set; }
        public int UserCountYesterday { get; set; }
        public int UserLoginCountWeekly { get; set; }
        public int UserLoginCountYesterday { get; set; }
        public int FontCount { get; set; }
        public int FontGroupCount { get; set; }
        public int FontApplyCount { get; set; }
        public int FontApplyCountYesterday { get; set; }
    }
}
