/*
 * Computes second-day and third-day retention as percentages of UserList, using three user lists
 * that the constructor creates empty.
 */
using System.Collections.Generic;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia.Statistics
{
    public class UserRetentionRateStatisticsItem : BaseDataEntity
    {
        public UserRetentionRateStatisticsItem()
        {
            // Creating all three lists up front lets callers Add at once and keeps the rate
            // getters from meeting null lists on a fresh item.
            UserList = new UserList();
            SecondDayUserList = new UserList();
            ThirdDayUserList = new UserList();
        }

        /// <summary>
        /// Each rate is the day list's count over UserList's count times 100, so 50 of 200 gives
        /// 25; an empty or null UserList gives 0 instead of dividing by zero.
        /// </summary>
        public float SecondRetentionRate { get { return this.UserList != null && this.UserList.Count != 0 ? (float)this.SecondDayUserList.Count / (float)this.UserList.Count * 100 : 0; } }
        public float ThirdRetentionRate { get { return this.UserList != null && this.UserList.Count != 0 ? (float)this.ThirdDayUserList.Count / (float)this.UserList.Count * 100 : 0; } }

        /// <summary>
        /// The lists are left out of JSON, while the two rates, as public getters, are written.
        /// </summary>
        [JsonIgnore]
        public UserList UserList { get; set; }
        [JsonIgnore]
        public UserList SecondDayUserList { get; set; }
        [JsonIgnore]
        public UserList ThirdDayUserList { get; set; }
    }

    public class UserRetentionRateStatisticsList : List<UserRetentionRateStatisticsItem>
    {
        public UserRetentionRateStatisticsList() { }
    }
}
