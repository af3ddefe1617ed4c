/*
 * Holds only a LoginCount beyond its BaseDataEntity members. SingleUserLoginTrendStatisticsList
 * collects these items in a plain List with no exception fields of its own.
 */
using System.Collections.Generic;
using System.Data;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia.Statistics
{
    public class SingleUserLoginTrendStatisticsItem : BaseDataEntity
    {
        public SingleUserLoginTrendStatisticsItem() { }
        public SingleUserLoginTrendStatisticsItem(IDataReader dataReader) : base(dataReader) { }

        public int LoginCount { get; set; }
    }

    public class SingleUserLoginTrendStatisticsList : List<SingleUserLoginTrendStatisticsItem>
    {
        public SingleUserLoginTrendStatisticsList() { }
    }
}
