/*
 * Describes one font performance animation (title, cover, order, member flag, font ids, product
 * data, tag, content, download URL) plus per-user favourite data, and maps its remote preview URLs
 * to file names under the application's temp folder. Several properties are JsonIgnore, so they
 * stay out of JSON. EffectList wraps a list of effects in a BaseDataEntity so one result can also
 * carry an error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    /// <summary>
    /// 表演动画
    /// </summary>
    public class EffectItem : BaseDataEntity
    {
        /// <summary>
        /// Default constructor; FontIdList and the string properties start as null.
        /// </summary>
        public EffectItem()
        {
        }

        /// <summary>
        /// Error result from a bool flag and message, passed to BaseDataEntity.
        /// </summary>
        public EffectItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {
        }

        /// <summary>
        /// Error result carrying a string error code, for example one of the ExceptionItem.Dict
        /// keys.
        /// </summary>
        public EffectItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        /// <summary>
        /// Passes the reader to BaseDataEntity.
        /// </summary>
        public EffectItem(IDataReader dataReader)
            : base(dataReader)
        {
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 封面图片URL
        /// </summary>
        public string Cover { get; set; }

        /// <summary>
        /// 用于排序
        /// </summary>
        public int Ordinal { get; set; }

        /// <summary>
        /// 是否是会员表演
        /// </summary>
        public bool IsMemberEffect { get; set; }


        /// <summary>
        /// 对应winfont或者wevfont 的Id 与  FontIdList 二选一
        /// </summary>
        public int FontId { get; set; }

        /// <summary>
        /// 多个FontId，废弃FontId，三者选一
        /// </summary>
        public List<int> FontIdList { get; set; }

        /// <summary>
        /// 语言标签（客户端用做检索的词组）
        /// </summary>
        [JsonIgnore]
        public string LanguageTag { get; set; }

        /// <summary>
        /// 产品组名称
        /// </summary>
        [JsonIgnore]
        public string ProductSetName { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }


        /// <summary>
        /// 产品版本
        /// </summary>
        [JsonIgnore]
        public string Version { get; set; }

        /// <summary>
        /// 字体文件名
        /// </summary>
        [JsonIgnore]
        public string ProductFileName { get; set; }

        /// <summary>
        /// 标签类型影响字体表演的r参数
        /// </summary>
        public int EffectTagId { get; set; }

        /// <summary>
        /// 描述内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 效果展示http的下载url
        /// </summary>
        public string Url { get; set; }

        ///////////////////   FontEffectFavoriteTable /////////////////////////
        /// <summary>
        /// 所属客户端用户Guid
        /// </summary>
        public string UserGuid { get; set; }

        /// <summary>
        /// 是否为Favorite
        /// </summary>
        public bool IsFavorite { get; set; }


        /// <summary>
        /// 本地的动态文件路径
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string GetLocalEffectPreviewFile(string url)
        {
            // An empty or null URL returns "" instead of a path, so callers must check for ""
            // before using the result as a file.
            if (string.IsNullOrEmpty(url))
            {
                return "";
            }
            // Only '/' is split on. For "a/b/x.svg" the last piece is "x.svg"; a URL ending in '/'
            // gives "", so the result is the temp path alone. A query string such as "x.svg?v=1"
            // stays part of the name.
            string[] pathArray = url.Split('/');
            string localUrl = pathArray[pathArray.Length - 1];
            // Plain concatenation; no separator is inserted, so the temp path value supplies any
            // trailing one.
            return ApplicationManager.ApplicationDataTempPath + localUrl;
        }

        /// <summary>
        /// 本地的图片文件路径
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string GetLocalEffectPreviewPic(string url)
        {
            // Same rule as GetLocalEffectPreviewFile: an empty or null URL gives "".
            if (string.IsNullOrEmpty(url))
            {
                return "";
            }
            string[] pathArray = url.Split('/');
            string localUrl = pathArray[pathArray.Length - 1];
            // The preview picture uses the same name with every ".svg" swapped for ".png", so
            // "x.svg" maps to temp path + "x.png". The swap is case-sensitive, so "x.SVG" and
            // other extensions are kept unchanged.
            return ApplicationManager.ApplicationDataTempPath + localUrl.Replace(".svg", ".png");
        }
    }

    /// <summary>
    /// 表演动画列表
    /// </summary>
    public class EffectList : BaseDataEntity
    {
        public EffectList()
        {
        }

        public EffectList(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {
        }

        public EffectList(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        /// <summary>
        /// May be null; the error constructors do not set it.
        /// </summary>
        public List<EffectItem> List { get; set; }
    }
}
