/*
 * Typed list of UserFavoritesStatisticsItem entries with no members of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class UserFavoritesStatisticsList : List<UserFavoritesStatisticsItem>
    {
        public UserFavoritesStatisticsList()
        {
            
        }
    }
}
