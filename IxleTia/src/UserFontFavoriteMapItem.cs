/*
 * Associates one user GUID with a FontList for favorites and is built from a data reader, from a
 * bool error flag, or from JSON. GetEntityByJson returns a fresh instance flagged through
 * Exception and ExceptionMessage on blank or malformed text.
 */
using syneTia;
using System.Data;
using Newtonsoft.Json;
using System;

namespace IxleTia
{
    public class UserFontFavoriteMapItem : BaseDataEntity
    {
        public UserFontFavoriteMapItem() : base()
        {
        }

        public UserFontFavoriteMapItem(bool exception, string exceptionMessage) :base(exception,  exceptionMessage)
        {
        }

        public UserFontFavoriteMapItem(IDataReader dataReader) : base(dataReader)
        {
            
        }

        public string UserGuid { get; set; }

        /// <summary>
        /// Stays null unless the JSON or the caller supplies it.
        /// </summary>
        public FontList FontList { get; set; }

        public static UserFontFavoriteMapItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserFontFavoriteMapItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<UserFontFavoriteMapItem>(json);
            }
            catch (Exception ex)
            {
                return new UserFontFavoriteMapItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
