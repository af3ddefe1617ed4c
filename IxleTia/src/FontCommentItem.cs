/*
 * Holds one user's comment on a font product, with a like level and the text, and parses it from
 * JSON. Blank or unparsable input returns an item with Exception and ExceptionMessage set instead
 * of throwing. FontCommentList is a plain list of comments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontCommentItem : BaseDataEntity
    {
        public FontCommentItem()
        {
        }

        public FontCommentItem(IDataReader dataReader)
            : base(dataReader)
        {
        }

        public string UserGuid { get; set; }
        public int FontProductId { get; set; }
        /// <summary>
        /// Stored as given; no range is enforced here, so any int from the JSON is accepted.
        /// </summary>
        public int LikeLevel { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// JSON text null returns null rather than an error item, because the deserialiser's result
        /// is returned unchecked.
        /// </summary>
        public static FontCommentItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontCommentItem()
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }

            FontCommentItem entity;

            try
            {
                entity = JsonConvert.DeserializeObject<FontCommentItem>(json);
            }
            catch (Exception ex)
            {
                return new FontCommentItem()
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }

            return entity;
        }
    }

    /// <summary>
    /// Plain list; an empty list and a failed load look the same unless errors are kept on the
    /// items.
    /// </summary>
    public class FontCommentList : List<FontCommentItem>
    {
        public FontCommentList()
        {
        }
    }
}
