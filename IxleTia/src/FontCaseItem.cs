/*
 * Describes one font usage case: title, user, fonts used, keyword, industry, usage, uploader,
 * remark, image URLs, tag ids and approval flag. An optional raw file buffer is kept out of JSON.
 * GetEntityByJson parses the case from JSON and reports blank or malformed input through the
 * Exception fields instead of throwing. FontCaseList is a plain list of these cases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontCaseItem : BaseDataEntity
    {
        public FontCaseItem()
        {
        }

        public FontCaseItem(IDataReader dataReader)
            : base(dataReader)
        {
        }

        /// <summary>
        /// 标题 如：XX网页设计
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 欣赏使用者 如：XX网页
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// 使用了那些字体 如：方正兰亭黑
        /// </summary>
        public List<string> ProductSetName { get; set; }

        /// <summary>
        /// 关键词 如：诗词
        /// </summary>
        public string KeyWord { get; set; }

        /// <summary>
        /// 行业 软件产品
        /// </summary>
        public int IndustryId { get; set; }

        /// <summary>
        /// 用途 标题/宣传册
        /// </summary>
        public string Usage { get; set; }

        /// <summary>
        /// 案例上传人
        /// </summary>
        public string Uploader { get; set; }

        /// <summary>
        /// 备注 品牌字样
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public List<string> ImgUrl { get; set; }

        /// <summary>
        /// 标签 
        /// </summary>
        public List<int> Tags { get; set; }

        /// <summary>
        /// 是否通过审核发布
        /// </summary>
        public bool IsApproved { get; set; }

        /// <summary>
        /// JsonIgnore keeps the raw bytes out of serialised JSON. For the same reason,
        /// GetEntityByJson always leaves this null even when the input has a FileBuffer field.
        /// </summary>
        [JsonIgnore]
        public byte[] FileBuffer { get; set; }

        /// <summary>
        /// ProductSetName, ImgUrl and Tags stay null, not empty, when the JSON omits them. Code
        /// that iterates them must handle null.
        /// </summary>
        public static FontCaseItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontCaseItem()
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontCaseItem>(json);
            }
            catch (Exception ex)
            {
                return new FontCaseItem()
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }

    /// <summary>
    /// Plain list with no error state; errors travel on the individual items.
    /// </summary>
    public class FontCaseList : List<FontCaseItem>
    {
        public FontCaseList()
        {
        }
    }
}
