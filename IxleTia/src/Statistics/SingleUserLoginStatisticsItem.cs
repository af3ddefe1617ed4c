/*
 * Pairs a UserGuid with a LoginCount, and SingleUserLoginStatisticsList collects these as a plain
 * List, so the collection itself has no BaseDataEntity exception fields.
 */
using System.Collections.Generic;
using System.Data;
using syneTia;

namespace IxleTia.Statistics
{
    public class SingleUserLoginStatisticsItem : BaseDataEntity
    {
        public SingleUserLoginStatisticsItem() { }
        public SingleUserLoginStatisticsItem(IDataReader dataReader) : base(dataReader) { }

        public string UserGuid { get; set; }
        public int LoginCount { get; set; }
    }

    public class SingleUserLoginStatisticsList : List<SingleUserLoginStatisticsItem>
    {
        public SingleUserLoginStatisticsList() { }
    }
}
