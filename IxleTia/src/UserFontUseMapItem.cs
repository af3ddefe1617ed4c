/*
 * Associates one user GUID with a FontList of used fonts. Unlike the other font map entities it
 * also accepts an error code string. GetEntityByJson returns an instance flagged through Exception
 * and ExceptionMessage when the text is blank or cannot be parsed.
 */
using System;

using System.Data;
using syneTia;
using IxleTia;
using Newtonsoft.Json;


namespace IxleTia
{
    public class UserFontUseMapItem : BaseDataEntity
    {
        public UserFontUseMapItem()
        {

        }

        public UserFontUseMapItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public UserFontUseMapItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public UserFontUseMapItem(IDataReader dataReader) : base(dataReader)
        {

        }

        public string UserGuid { get; set; }

        /// <summary>
        /// Stays null unless the JSON or the caller supplies it.
        /// </summary>
        public FontList FontList { get; set; }

        public static UserFontUseMapItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserFontUseMapItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<UserFontUseMapItem>(json);
            }
            catch (Exception ex)
            {
                return new UserFontUseMapItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
