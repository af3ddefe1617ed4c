/*
 * Holds an enterprise user's id, password text, enterprise id and photo URL. It can be built from
 * JSON, where bad input becomes an item flagged through Exception rather than a thrown error.
 */
using System;
using System.Data;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia.Enterprise
{
    public class EsUserItem : BaseDataEntity
    {
        public EsUserItem() { }
        public EsUserItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public EsUserItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsUserItem(IDataReader dataReader) : base(dataReader) { }

        public string UserId { get; set; }
        public string Pwd { get; set; }
        public int EnterpriseId { get; set; }
        public string EnterprisePhotoUrl { get; set; }

        public static EsUserItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                // Blank or null input returns a fresh item with Exception set and the
                // ArgumentNullException message for "json", so callers check Exception instead of
                // catching.
                return new EsUserItem() { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<EsUserItem>(json);
            }

            catch (Exception ex)
            {
                // Any deserialization error is reported the same way, using that exception's
                // message.
                return new EsUserItem() { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
