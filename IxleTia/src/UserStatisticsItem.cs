/*
 * Holds four user counts and can rebuild an item from JSON. It has no string-code constructor, so
 * error items come from the bool constructor or from the Exception flag set in GetEntityByJson.
 */
using System;
using System.Data;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class UserStatisticsItem : BaseDataEntity
    {
        public UserStatisticsItem() { }
        public UserStatisticsItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }

        public UserStatisticsItem(IDataReader dataReader)
            : base(dataReader)
        {

        }

        public int RegisterCount { get; set; }          //总共注册数
        public int Lately7RegisterCount { get; set; }    //近7日注册数
        public int LoginCount { get; set; }             //总共登录数
        public int Lately7LoginCount { get; set; }       //近7日登录数

        public static UserStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                // Blank JSON yields an item with Exception true and the ArgumentNullException
                // message.
                return new UserStatisticsItem() { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<UserStatisticsItem>(json);
            }

            catch (Exception ex)
            {
                // A parse failure yields an item with that exception's message, so callers check
                // Exception rather than catch.
                return new UserStatisticsItem() { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
