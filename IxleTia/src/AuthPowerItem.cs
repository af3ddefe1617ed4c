/*
 * Models an authorisation detail: its code, company, issue date, URL and the list of licensed
 * fonts. It is parsed from JSON with the same pattern as the other entities, so blank or malformed
 * input returns an AuthPowerItem with Exception set instead of throwing. Each font entry is an
 * AuthPowerFontItem that carries a default region and a fixed table of usage-scope descriptions
 * per edition name, which is kept out of JSON.
 */
using syneTia;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 授权详情实体
    /// </summary>
    public class AuthPowerItem : BaseDataEntity
    {
        /// <summary>
        /// 授权详情实体
        /// </summary>
        public AuthPowerItem()
        { }

        /// <summary>
        /// 授权详情实体
        /// </summary> 
        public AuthPowerItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        { }

        /// <summary>
        /// 授权详情实体
        /// </summary> 
        public AuthPowerItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        { }

        /// <summary>
        /// 授权详情实体
        /// </summary>
        public AuthPowerItem(IDataReader dataReader) : base(dataReader)
        { }

        public string Code { get; set; }
        public string Company { get; set; }
        /// <summary>
        /// Filled from a JSON array; when the key is absent it stays null rather than becoming an
        /// empty list.
        /// </summary>
        public AuthPowerFontList FontList { get; set; }
        public string IssueDate { get; set; }
        public string Url { get; set; }

        /// <summary>
        /// 通过Json获取授权详情实体
        /// </summary>
        /// <param name="json">Json文本</param>
        /// <returns>授权详情实体</returns>
        public static AuthPowerItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new AuthPowerItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<AuthPowerItem>(json);
            }
            catch (Exception ex)
            {
                return new AuthPowerItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }

    public class AuthPowerFontItem
    {
        public string FontName { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Stays 不限 when the JSON has no Region key, because Json.NET only overwrites the
        /// properties it finds.
        /// </summary>
        public string Region { get; set; } = "不限";
        public string Limit { get; set; }
        /// <summary>
        /// JsonIgnore keeps this lookup out of both serialized output and deserialization; its
        /// three entries, keyed by edition name, are rebuilt for every instance.
        /// </summary>
        [JsonIgnore]
        public readonly Dictionary<string, string> Scope = new Dictionary<string, string>() { { "全能版", "商业发布的所有类型， 包括产品包装、手册、海报、平⾯⼴告、户外广告、以及数字媒体，电商，VI授权。" }, { "电商版", "在天猫，淘宝，京东，苏宁易购，网易考拉等电商平台以⼯商营业执照所登记企业名称开设并经营的企业店铺。" }, { "数字版", "企业所有数字媒体，包括企业官⽅方⽹网站、电商、微博、公众号，影视⼴告、⽹络⼴告、新媒体应用。" } };
    }

    public class AuthPowerFontList : List<AuthPowerFontItem>
    { }
}
