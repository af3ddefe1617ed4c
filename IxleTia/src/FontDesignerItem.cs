/*
 * Holds a font designer or design team's name and the id of their company, parsed from JSON by
 * GetEntityByJson. Blank input or a parse error returns an item flagged Exception with the message
 * rather than throwing. FontDesignerList holds several designers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    /// <summary>
    /// 设计师和设计团队信息
    /// </summary>
    public class FontDesignerItem : BaseDataEntity
    {
        public FontDesignerItem()
        {
        }

        public FontDesignerItem(IDataReader dataReader)
            : base(dataReader)
        {
        }

        /// <summary>
        /// 设计师姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public int FontCompanyId { get; set; }

        /// <summary>
        /// Returns whatever the deserialiser builds. FontCompanyId stays 0 when the JSON lacks it,
        /// and 0 is not told apart from a real id here.
        /// </summary>
        public static FontDesignerItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontDesignerItem()
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }

            FontDesignerItem entity;

            try
            {
                entity = JsonConvert.DeserializeObject<FontDesignerItem>(json);
            }
            catch (Exception ex)
            {
                return new FontDesignerItem()
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }

            return entity;
        }
    }

    /// <summary>
    /// Plain list with no exception state of its own.
    /// </summary>
    public class FontDesignerList : List<FontDesignerItem>
    {
        public FontDesignerList()
        {
        }
    }
}
