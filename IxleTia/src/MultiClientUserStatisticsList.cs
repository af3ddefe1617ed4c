/*
 * Typed list of MultiClientUserStatisticsItem entries with no members of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class MultiClientUserStatisticsList :List<MultiClientUserStatisticsItem>
    {
        public MultiClientUserStatisticsList()
        {
            
        }
    }
}
