/*
 * Logs one URL recorded against a user GUID and a client OEM tag. GetEntityByJson parses it from
 * JSON and, instead of throwing, returns an instance with Exception set and the error text in
 * ExceptionMessage when the input is blank or malformed.
 */
using System.Data;
using syneTia;
using Newtonsoft.Json;
using System;

namespace IxleTia
{
    public class OemUrlLogItem : BaseDataEntity
    {
        public OemUrlLogItem()
        {
            
        }

        public OemUrlLogItem(bool exception, string exceptionMessage):base(exception, exceptionMessage)
        {

        }

        public OemUrlLogItem(IDataReader dataReader):base(dataReader)
        {
            
        }

        public string UserGuid { get; set; }

        public string ClientOemTag { get; set; }

        public string Url { get; set; }

        public static OemUrlLogItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new OemUrlLogItem{Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                // A JSON body that lacks some keys still deserializes and leaves those properties
                // null.
                return JsonConvert.DeserializeObject<OemUrlLogItem>(json);
            }
            catch (Exception ex)
            {
                return new OemUrlLogItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
