/*
 * Holds login counts split by Win and Mac and by Oem and NonOem, along with a page count and begin
 * and end date stamps, and can rebuild an item from JSON. The counts are independent integers, and
 * nothing here checks that the parts add up to TotalCount.
 */
using System;
using System.Data;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class UserLoginStatisticsItem : BaseDataEntity
    {
        public UserLoginStatisticsItem() { }
        public UserLoginStatisticsItem(IDataReader dataReader) : base(dataReader) { }

        public int TotalCount { get; set; }
        public int WinCount { get; set; }
        public int MacCount { get; set; }
        public int PageCount { get; set; }
        public int NonOemCount { get; set; }
        public int NonOemWinCount { get; set; }
        public int NonOemMacCount { get; set; }
        public int OemCount { get; set; }
        public int OemWinCount { get; set; }
        public int OemMacCount { get; set; }
        public string DateStampBegin { get; set; }
        public string DateStampEnd { get; set; }

        public static UserLoginStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                // Blank input yields an item with Exception set and the ArgumentNullException
                // message instead of a throw, so callers test Exception.
                return new UserLoginStatisticsItem() { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<UserLoginStatisticsItem>(json);
            }

            catch (Exception ex)
            {
                // Malformed or mismatched JSON is reported the same way, with the parser's
                // message.
                return new UserLoginStatisticsItem() { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
