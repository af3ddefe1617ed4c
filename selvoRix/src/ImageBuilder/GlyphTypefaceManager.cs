/*
 * Preview images of an OpenType (CFF) font file, whose outlines GDI+ cannot draw: text drawn with
 * an em of fontSize pixels.
 */
using System.Drawing;

namespace selvoRix.ImageBuilder
{
    public class GlyphTypefaceManager
    {
        /// <summary>
        /// 生成预览图片的base64字符串 (PNG), 失败时以 "fail: " 开头
        /// </summary>
        public string BuildFontImageBase64String(string fontFile, string text, Color foreColor, Color backColor, bool antiAlias, int fontSize)
        {
            return GlyphPainter.ToBase64String(fontFile, text, foreColor, backColor, antiAlias, fontSize);
        }

        /// <summary>
        /// 生成预览图片文件 (PNG), 成功时返回空值, 失败时返回异常消息
        /// </summary>
        public string BuildFontImage(string fontFile, string imgFile, string text, Color foreColor, Color backColor, bool antiAlias, int fontSize)
        {
            return GlyphPainter.Save(fontFile, imgFile, text, foreColor, backColor, antiAlias, fontSize);
        }
    }
}
