/*
 * Data entity holding one font search: owner guid, product and set ids, search key, tag id filter,
 * platform, counts, ranking, ordering tag and paging fields, plus a FontList for the fonts found.
 * It can be built from an error flag, a data reader or JSON. GetEntityByJson returns an entity
 * flagged with Exception for blank or unparsable text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontSearchItem : BaseDataEntity
    {
        public FontSearchItem()
        { }

        public FontSearchItem(Boolean exception, String exceptionMessage)
            : base(exception, exceptionMessage)
        { }

        public FontSearchItem(IDataReader dataReader)
            : base(dataReader)
        { }

        public string UserGuid { get; set; }

        public int ProductId { get; set; }

        public int ProductSetId { get; set; }

        public string SearchKey { get; set; }

        public List<int> FontTagIdList { get; set; }

        public int PlatformId { get; set; }

        public int SearchCount { get; set; }

        public int TopCount { get; set; }

        public int Ranking { get; set; }

        public int TotalCount { get; set; }

        public int OrderTag { get; set; }

        public int PageIndex { get; set; }

        public int NumPerPage { get; set; }

        /// <summary>
        /// Nested FontList, so results can include group fonts with Children and can use the
        /// FontList recursive helpers.
        /// </summary>
        public FontList FontList { get; set; }

        /// <summary>
        /// 转换JSON数据为FontSearch对象
        /// </summary>
        public static FontSearchItem GetEntityByJson(string json)
        {
            // Blank input is answered with an error entity carrying the ArgumentNullException
            // message for "json".
            if (String.IsNullOrWhiteSpace(json))
            {
                return new FontSearchItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontSearchItem>(json);
            }
            catch (Exception ex)
            {
                // Any parse exception is swallowed and its message is copied into the returned
                // entity.
                return new FontSearchItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
