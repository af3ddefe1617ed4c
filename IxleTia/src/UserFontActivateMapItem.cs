/*
 * Associates one user GUID with a FontList and is built from a data reader, from error details, or
 * from JSON. GetEntityByJson returns an instance with Exception and ExceptionMessage set when the
 * text is blank or cannot be parsed, rather than throwing.
 */
using System;

using System.Data;
using syneTia;
using IxleTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class UserFontActivateMapItem : BaseDataEntity
    {
        public UserFontActivateMapItem()
        {

        }

        public UserFontActivateMapItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public UserFontActivateMapItem(IDataReader dataReader) : base(dataReader)
        {
            
        }

        public string UserGuid { get; set; }

        /// <summary>
        /// Stays null unless the JSON or the caller supplies it.
        /// </summary>
        public FontList FontList { get; set; }

        public static UserFontActivateMapItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserFontActivateMapItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<UserFontActivateMapItem>(json);
            }
            catch (Exception ex)
            {
                return new UserFontActivateMapItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
