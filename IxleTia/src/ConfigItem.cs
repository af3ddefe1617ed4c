/*
 * Holds the client's user settings as one serializable entity, with each default set by a property
 * initializer. GetEntityByJson rebuilds an instance from JSON and reports blank or unreadable
 * input through the inherited Exception and ExceptionMessage flags instead of throwing. The
 * preview tag is chosen by index through SetPreviewTag from a fixed private list, and
 * UseFixPreviewTag checks the current tag against that same list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using IxleTia.Enterprise;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    /// <summary>
    /// 配置信息
    /// </summary>
    public class ConfigItem : BaseDataEntity
    {
        /// <summary>
        /// 开机自动运行
        /// </summary>
        public bool Autorun { get; set; }

        /// <summary>
        /// 自动隐藏边缘
        /// </summary>
        public bool AutoHideWindowEdge { get; set; } = true;

        /// <summary>
        /// 默认置顶
        /// </summary>
        [DefaultValue(true)]
        public bool TopMost { get; set; } = true;

        /// <summary>
        /// 在应用程序栏处显示
        /// </summary>
        [DefaultValue(true)]
        public bool ShowInTaskbar { get; set; } = true;

        /// <summary>
        /// 上次使用的版本
        /// </summary>
        public string LastUseVersion { get; set; }

        /// <summary>
        /// 识字母
        /// </summary>
        [JsonIgnore]
        public string PreviewTag { get; set; } = "S";

        /// <summary>
        /// 识别时文本的颜色
        /// </summary>
        public string PreviewColorTag { get; set; } = "B";

        /// <summary>
        /// Order matters: SetPreviewTag maps index 0 to "S" through index 5 to "N", and
        /// UseFixPreviewTag tests membership here; as a private field it is not written to JSON.
        /// </summary>
        private readonly List<string> _previewTags = new List<string> {"S", "F", "Q", "M", "E", "N"};

        /// <summary>
        /// 是否使用固定的PreviewTag
        /// </summary>
        [JsonIgnore]
        public bool UseFixPreviewTag => _previewTags.Contains(PreviewTag);

        /// <summary>
        /// 调用的PhotoshopExe文件的名称
        /// </summary>
        public string PhotoshopExeFileName { get; set; }

        /// <summary>
        /// 设置快捷键
        /// </summary>
        public string SetShortcutKey { get; set; }

        /// <summary>
        /// 识字体大小
        /// </summary>
        public int PreviewFontSize { get; set; } = 32;

        /// <summary>
        /// 引导用户.
        /// </summary>

        [DefaultValue(false)]
        public bool BootUserGuide { get; set; }

        /// <summary>
        /// 应用字体引导.
        /// </summary>
        [DefaultValue(false)]
        public bool EffectFontUserGuide { get; set; }

        /// <summary>
        /// Defaults to "ps" when the JSON omits this key, because the initializer runs before
        /// deserialization fills in values.
        /// </summary>
        public string InteractionAppTag {
            get;
            set;
        } = "ps";

        /// <summary>
        /// 互动提示
        /// </summary>
        [DefaultValue(true)]
        public bool InteractionHelpTipVisible
        {
            get;
            set;
        } = true;

        public bool FontUseTip { get; set; } = true;

        public bool FontUseDialogTip { get; set; } = true;

        public EsFontAuthRangeList EsFontAuthRangeListData { get; set; }

        public static ConfigItem GetEntityByJson(string json)
        {
            // Null, empty or whitespace-only input returns a flagged instance carrying the
            // ArgumentNullException message, so callers must check Exception rather than catch.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new ConfigItem {Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                // PreviewTag is marked JsonIgnore, so every deserialized instance comes back with
                // "S" whatever the JSON holds.
                return JsonConvert.DeserializeObject<ConfigItem>(json);
            }
            catch (Exception ex)
            {
                return new ConfigItem {Exception = true, ExceptionMessage = ex.Message};
            }
        }

        public bool SetPreviewTag(int index)
        {
            // Valid indexes are 0 through 5: -1 or 6 returns false and leaves PreviewTag
            // unchanged, while 2 sets it to "Q".
            if (index < 0 || index >= _previewTags.Count)
            {
                return false;
            }

            PreviewTag = _previewTags[index];
            return true;
        }
    }
}
