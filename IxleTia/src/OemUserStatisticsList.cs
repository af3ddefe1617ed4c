/*
 * Typed list of OemUserStatisticsItem entries with no members of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class OemUserStatisticsList :List<OemUserStatisticsItem>
    {
        public OemUserStatisticsList()
        {
            
        }
    }
}
