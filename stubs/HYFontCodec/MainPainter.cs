/*
 * Replacement for the outside FontParserPainter.MainPainter (see README): draws the glyphs of a
 * CharsInfo, rasterised by StbTrueTypeSharp, in one colour onto a Graphics. A character fills the
 * height of its rectangle and is centred in it; a paragraph puts one line of text on each line.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using FontParserEntity;
using StbTrueTypeSharp;

namespace FontParserPainter
{
    public class MainPainter
    {
        private readonly CharsInfo _charsInfo;

        public MainPainter(CharsInfo charsInfo)
        {
            _charsInfo = charsInfo;
        }

        public void DrawChar(Graphics g, string text, RectangleF rect, Color color)
        {
            var scale = StbTrueType.stbtt_ScaleForPixelHeight(_charsInfo.Font, rect.Height);
            var width = Advance(text, scale);
            DrawLine(g, text, rect.X + (rect.Width - width) / 2, rect.Y + _charsInfo.Ascent * scale, scale, color);
        }

        /// <summary>
        /// 绘制段落: 每行间距 lineHeight 像素, 字高 fontSize 像素, 各行水平居中, 整段垂直居中
        /// </summary>
        public void DrawParagraph(Graphics g, List<string> lines, RectangleF rect, int lineHeight, int fontSize, Color color)
        {
            var scale = StbTrueType.stbtt_ScaleForPixelHeight(_charsInfo.Font, fontSize);
            var top = rect.Y + (rect.Height - lines.Count * lineHeight) / 2 + (lineHeight - fontSize) / 2f;
            for (var i = 0; i < lines.Count; i++)
            {
                var width = Advance(lines[i], scale);
                DrawLine(g, lines[i], rect.X + (rect.Width - width) / 2, top + i * lineHeight + _charsInfo.Ascent * scale, scale, color);
            }
        }

        private unsafe float Advance(string text, float scale)
        {
            var total = 0;
            foreach (var c in text)
            {
                int advance, leftSideBearing;
                StbTrueType.stbtt_GetCodepointHMetrics(_charsInfo.Font, c, &advance, &leftSideBearing);
                total += advance;
            }
            return total * scale;
        }

        /// <summary>
        /// Draws the characters from the pen position (x, baseline), each as its coverage mask in the colour.
        /// </summary>
        private unsafe void DrawLine(Graphics g, string text, float x, float baseline, float scale, Color color)
        {
            foreach (var c in text)
            {
                int width, height, xOffset, yOffset, advance, leftSideBearing;
                var mask = StbTrueType.stbtt_GetCodepointBitmap(_charsInfo.Font, scale, scale, c, &width, &height, &xOffset, &yOffset);
                if (mask != null)
                {
                    using (var glyph = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                    {
                        for (var row = 0; row < height; row++)
                            for (var column = 0; column < width; column++)
                                glyph.SetPixel(column, row, Color.FromArgb(mask[row * width + column] * color.A / 255, color));
                        g.DrawImageUnscaled(glyph, (int)(x + xOffset), (int)(baseline + yOffset));
                    }
                    StbTrueType.stbtt_FreeBitmap(mask, null);
                }
                StbTrueType.stbtt_GetCodepointHMetrics(_charsInfo.Font, c, &advance, &leftSideBearing);
                x += advance * scale;
            }
        }
    }
}
