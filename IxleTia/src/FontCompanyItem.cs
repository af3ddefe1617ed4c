/*
 * Holds a font company's name and URL and parses it from JSON. Blank input and parse failures come
 * back as an item with Exception set and the error text, and FontCompanyList groups several
 * companies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontCompanyItem : BaseDataEntity
    {
        public FontCompanyItem()
        {
        }

        public FontCompanyItem(IDataReader dataReader)
            : base(dataReader)
        {
        }

        public string Name { get; set; }

        /// <summary>
        /// Kept as a plain string; it is not checked as a URL here.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Only the JSON shape is checked. An empty object {} parses fine and returns an item whose
        /// Name and Url are null and whose Exception is not set here.
        /// </summary>
        public static FontCompanyItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontCompanyItem()
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }

            FontCompanyItem entity;

            try
            {
                entity = JsonConvert.DeserializeObject<FontCompanyItem>(json);
            }
            catch (Exception ex)
            {
                return new FontCompanyItem()
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }

            return entity;
        }
    }

    public class FontCompanyList : List<FontCompanyItem>
    {
        public FontCompanyList()
        {
        }
    }
}
