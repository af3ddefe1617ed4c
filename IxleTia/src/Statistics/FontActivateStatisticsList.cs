/*
 * Derives from List rather than BaseDataEntity, so it has no Exception fields.
 */
using System.Collections.Generic;

namespace IxleTia.Statistics
{
    public class FontActivateStatisticsList : List<FontActivateStatisticsItem>
    {
        public FontActivateStatisticsList() { }
    }
}
