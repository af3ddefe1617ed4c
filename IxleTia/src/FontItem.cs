/*
 * Data entity for one font, or for a group whose member fonts sit in Children. It also derives
 * download and preview file locations from its own name, set name, version and privacy flag.
 * Remote URLs are built by plain string concatenation onto caller-supplied headers. Preview file
 * names combine the file's base name with a preview tag, a color tag and a size. When
 * fixPreviewTag is false, that name is passed through Md5Coder.Md5, so the same inputs always map
 * to the same file name on both the local and the remote side.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontItem : BaseDataEntity
    {
        public FontItem()
        { }

        public FontItem(Boolean exception, String exceptionMessage)
            : base(exception, exceptionMessage)
        { }

        public FontItem(String exceptionCode, String exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        { }

        public FontItem(IDataReader dataReader)
            : base(dataReader)
        { }

        public int ApplyHot { get; set; }

        public int GroupHot { get; set; }

        public int FamilyApplyHot { get; set; }

        public int FamilyGroupHot { get; set; }

        public int Ordinal { get; set; }

        public int NameOrdinal { get; set; }

        public int AppendOrdinal { get; set; }

        public int UserOrdinal { get; set; }

        public string TopClassify { get; set; }

        public int ProductSetId { get; set; }

        public string ProductSetName { get; set; }

        public string ProductName { get; set; }

        public string PostscriptName { get; set; }

        public string DisplayName { get; set; }

        public string Format { get; set; }

        public string Version { get; set; }

        public string Copyright { get; set; }

        public string ReleaseTime { get; set; }

        public string UpdateTime { get; set; }

        public string ProductFileName { get; set; }

        public string StoreFileName { get; set; }

        public string ProductFileUrl { get; set; }

        public string ClientPreviewFileUrl { get; set; }

        public string PreviewFileUrl { get; set; }

        public string PreviewText { get; set; }

        public long ProductFileSize { get; set; }

        public string RegisterKey { get; set; }

        public bool IsOnline { get; set; }

        public bool IsPreOnly { get; set; }

        public bool IsAuthed { get; set; }

        public bool IsFree { get; set; }

        public string FreeTag { get; set; }

        public bool IsFontAuth { get; set; }

        public bool IsDemoAuth { get; set; }

        public string SaleMode { get; set; }

        public bool IsMemberFont { get; set; }

        public bool IsPrivate { get; set; }

        public string UserGuid { get; set; }

        public string OemTag { get; set; }

        public bool IsSync { get; set; }

        public bool IsLatinFont { get; set; }

        public string LanguageTag { get; set; }

        public bool IsDefault { get; set; }

        public bool IsActivated { get; set; }

        public bool IsFavorited { get; set; }

        public bool IsRecommended { get; set; }

        public bool IsNewly { get; set; }

        public bool IsPrePublic { get; set; }

        public bool IsPublic { get; set; }

        public bool IsForZalveraCloud { get; set; }

        public bool IsForCloudFont { get; set; }

        public bool IsForZalveraWebsite { get; set; }

        public string Key { get; set; }

        // group font

        public bool IsGroup { get; set; }

        public string GroupTag { get; set; }

        /// <summary>
        /// Children holds member fonts only when IsGroup is set. FontList helpers recurse into it
        /// and skip a null value.
        /// </summary>
        public int GroupCollectionId { get; set; }
        /// <summary>
        /// 成员字体列表
        /// </summary>
        public FontList Children { get; set; }

        public List<int> FontTagIdList { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// Excluded from JSON serialization and deserialization.
        /// </summary>
        [JsonIgnore]
        public int ManufacturerId { get; set; }

        /// <summary>
        /// Raw file bytes stay out of JSON, so they must be filled and used locally.
        /// </summary>
        [JsonIgnore]
        public byte[] FileBuffer { get; set; }

        public string DateStampBegin { get; set; }

        public string DateStampEnd { get; set; }

        public int TopCount { get; set; }

        public int FamilyCount { get; set; }

        /// <summary>
        /// 转换JSON数据为Font对象
        /// </summary>
        public static FontItem GetEntityByJson(string json)
        {
            if (String.IsNullOrWhiteSpace(json))
            {
                // Blank text yields an error entity instead of a parse attempt.
                return new FontItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontItem>(json);
            }
            catch (Exception ex)
            {
                // Parse failures are returned as an error entity with the exception's message.
                return new FontItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }

        /// <summary>
        /// Headers are joined with no separator added, so they must end in "/". For a public font
        /// with header "h/", set "S", version "1.0" and file "a.ttf", the result is
        /// "h/S/1.0/a.ttf". A private font instead uses privateHeader + userGuid + "/a.ttf".
        /// </summary>
        public string GetRemoteFileUrl(string productFileUrlHeader, string privateProductFileUrlHeader, string userGuid)
        {
            return IsPrivate
                ? privateProductFileUrlHeader + userGuid + "/" + ProductFileName
                : productFileUrlHeader + ProductSetName + "/" + Version + "/" + ProductFileName;
        }

        /// <summary>
        /// Two public header choices exist, chosen by fixPreviewTag. Private fonts use
        /// privatePreviewFileUrlHeader in both cases, and only the file name differs.
        /// </summary>
        public string GetRemotePreviewFile(bool fixPreviewTag, string previewTag, string colorTag, int fontSize, string fixPreviewFileUrlHeader, string previewFileUrlHeader, string privatePreviewFileUrlHeader, string userGuid)
        {
            // Drops the extension from the last dot. "a.ttf" with tags "p", "c" and size 24 gives
            // "a_p_c_24". ProductFileName must contain a dot, or Substring(0, -1) throws
            // ArgumentOutOfRangeException.
            var filename = ProductFileName.Substring(0, ProductFileName.LastIndexOf('.')) + "_" + previewTag + "_" + colorTag + "_" + fontSize;

            // With a fixed tag the readable name is kept and the fixed-preview header is used.
            if (fixPreviewTag)
            {
                return IsPrivate
                    ? privatePreviewFileUrlHeader + userGuid + "/" + filename + ".png"
                    : fixPreviewFileUrlHeader + ProductSetName + "/" + Version + "/" + filename + ".png";
            }

            // Otherwise the readable name is replaced by its Md5Coder.Md5 value before ".png" is
            // added.
            filename = Md5Coder.Md5(filename);

            return IsPrivate
                ? privatePreviewFileUrlHeader + userGuid + "/" + filename + ".png"
                : previewFileUrlHeader + ProductSetName + "/" + Version + "/" + filename + ".png";
        }

        /// <summary>
        /// Builds the local cache path for a preview image. It uses the same name rule as the
        /// remote variants, so a local file and its remote copy share a name.
        /// </summary>
        public string GetLocalPreviewFile(bool fixPreviewTag, string previewTag, string colorTag, int fontSize)
        {
            string filename = ProductFileName.Substring(0, ProductFileName.LastIndexOf('.')) + "_" + previewTag + "_" + colorTag + "_" + fontSize;

            if (!fixPreviewTag)
            {
                filename = Md5Coder.Md5(filename);
            }

            // The temp path is concatenated directly, so it must already end with a directory
            // separator.
            return ApplicationManager.ApplicationDataTempPath + filename + ".png";
        }

        /// <summary>
        /// Uses this font's own PreviewFileUrl as the prefix, with no set, version or private-user
        /// path segments.
        /// </summary>
        public string GetRemotePreviewFile(bool fixPreviewTag, string previewTag, string colorTag, int fontSize)
        {
            string filename = ProductFileName.Substring(0, ProductFileName.LastIndexOf('.')) + "_" + previewTag + "_" + colorTag + "_" + fontSize;

            if (!fixPreviewTag)
            {
                filename = Md5Coder.Md5(filename);
            }

            // PreviewFileUrl must already end with a separator, since the name is appended
            // directly.
            return PreviewFileUrl + filename + ".png";
        }
    }
}
