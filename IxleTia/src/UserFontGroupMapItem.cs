/*
 * Associates one user GUID with a FontList for groups and is built from a data reader, from a bool
 * error flag, or from JSON. GetEntityByJson returns an instance with Exception and
 * ExceptionMessage set on blank or unparsable text.
 */
using System;

using System.Data;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class UserFontGroupMapItem : BaseDataEntity
    {
        public UserFontGroupMapItem()
        {
            
        }

        public UserFontGroupMapItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public UserFontGroupMapItem(IDataReader dataReader) : base(dataReader)
        {
            
        }

        public string UserGuid { get; set; }

        /// <summary>
        /// Stays null unless the JSON or the caller supplies it.
        /// </summary>
        public FontList FontList { get; set; }

        public static UserFontGroupMapItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserFontGroupMapItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<UserFontGroupMapItem>(json);
            }
            catch (Exception ex)
            {
                return new UserFontGroupMapItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
