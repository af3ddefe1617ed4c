/*
 * Holds registration counts split by Win and Mac and by Oem and NonOem, along with a page count
 * and begin and end date stamps. It has the same fields and JSON factory as
 * UserLoginStatisticsItem, but in a separate type.
 */
using System;
using System.Data;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class UserRegisterStatisticsItem : BaseDataEntity
    {
        public UserRegisterStatisticsItem() { }
        public UserRegisterStatisticsItem(IDataReader dataReader) : base(dataReader) { }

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

        /// <summary>
        /// Bad input comes back as data: blank text returns an item with Exception set and the
        /// ArgumentNullException message, and a Json.NET failure returns one carrying that error's
        /// message, so callers test Exception instead of catching.
        /// </summary>
        public static UserRegisterStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserRegisterStatisticsItem() { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<UserRegisterStatisticsItem>(json);
            }

            catch (Exception ex)
            {
                return new UserRegisterStatisticsItem() { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
