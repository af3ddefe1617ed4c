/*
 * Models font collections and how fonts belong to them. FontCollectionItem holds a collection's
 * display data and its font ids, and parses from JSON without throwing. FontCollectionListEx wraps
 * a list of collections in a BaseDataEntity so a whole result can carry an error, which the plain
 * FontCollectionList cannot. FontCollectionMapItem is one collection–font link with an order, and
 * FontCollectionMapDict maps an int to a list of ints.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontCollectionItem : BaseDataEntity
    {
        public FontCollectionItem()
        {
        }

        /// <summary>
        /// Builds an error item from a flag and message via BaseDataEntity.
        /// </summary>
        public FontCollectionItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {
        }

        /// <summary>
        /// Error item carrying a string code, such as a key of ExceptionItem.Dict, instead of a
        /// bool flag. Which one BaseDataEntity keeps is decided there.
        /// </summary>
        public FontCollectionItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public FontCollectionItem(IDataReader dataReader)
            : base(dataReader)
        {
        }

        public string Cover { get; set; }
        public string Title { get; set; }
        public string Alias { get; set; }
        public string Abstract { get; set; }
        public int Ordinal { get; set; }
        /// <summary>
        /// GroupHot is a plain int; nothing here gives it a range.
        /// </summary>
        public int GroupHot { get; set; }

        // 关联的字体Id列表
        public List<int> FontIdList { get; set; }

        // 字体前n个内容
        public int TopCount { get; set; }

        /// <summary>
        /// A missing FontIdList in the JSON stays null, so callers reading the font ids must check
        /// for null.
        /// </summary>
        public static FontCollectionItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontCollectionItem()
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontCollectionItem>(json);
            }
            catch (Exception ex)
            {
                return new FontCollectionItem()
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }

    public class FontCollectionList : List<FontCollectionItem>
    {
        public FontCollectionList()
        {
        }
    }

    /// <summary>
    /// Unlike FontCollectionList, which only holds items, this wrapper inherits BaseDataEntity's
    /// exception fields. A failed query can then return one object whose List may be null alongside
    /// the error.
    /// </summary>
    public class FontCollectionListEx : BaseDataEntity
    {
        public FontCollectionListEx()
        {
        }

        public FontCollectionListEx(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {
        }

        public FontCollectionListEx(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public FontCollectionListEx(IDataReader dataReader)
            : base(dataReader)
        {
        }

        /// <summary>
        /// 字体分组(产品组列表)
        /// </summary>
        public List<FontCollectionItem> List { get; set; }
    }

    /// <summary>
    /// One row linking a collection id to a font id, with Ordinal giving the font's position within
    /// that collection.
    /// </summary>
    public class FontCollectionMapItem : BaseDataEntity
    {
        public FontCollectionMapItem()
        {
        }

        public FontCollectionMapItem(IDataReader dataReader)
            : base(dataReader)
        {
        }

        public int FontCollectionId { get; set; }
        public int FontId { get; set; }
        public int Ordinal { get; set; }
    }

    public class FontCollectionMapList : List<FontCollectionMapItem>
    {
        public FontCollectionMapList()
        {
        }
    }

    /// <summary>
    /// Both keys and values are plain ints; this type adds no rules on which ids they hold or on
    /// duplicates in the lists.
    /// </summary>
    public class FontCollectionMapDict : Dictionary<int, List<int>>
    {
        public FontCollectionMapDict()
        {
        }
    }
}
