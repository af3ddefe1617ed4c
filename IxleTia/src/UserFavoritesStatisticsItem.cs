/*
 * Pairs a product name with a favorites count. It declares no constructors, so only the implicit
 * parameterless one exists, and GetEntityByJson reports blank or malformed JSON through Exception
 * and ExceptionMessage on a new instance.
 */
using System;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class UserFavoritesStatisticsItem : BaseDataEntity
    {
        public string ProductName { get; set; }

        public int Count { get; set; }


        public static UserFavoritesStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserFavoritesStatisticsItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<UserFavoritesStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new UserFavoritesStatisticsItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
