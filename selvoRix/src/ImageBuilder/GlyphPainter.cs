/*
 * Draws one line of text with the glyph outlines of a font file (TrueType or CFF outlines, parsed by
 * StbTrueTypeSharp) filled through System.Drawing on a background colour, and hands the picture on
 * as a PNG file or as base64 text. An empty text draws the font's own title.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using StbTrueTypeSharp;

namespace selvoRix.ImageBuilder
{
    /// <summary>
    /// Callers pass pixels per em: FontImageBuilder converts points first, e.g. 12 pt at 96 dpi is
    /// 12 * 96 / 72 = 16 pixels.
    /// </summary>
    internal static class GlyphPainter
    {
        /// <summary>
        /// 生成PNG图片的base64字符串, 失败时返回 "fail: " 加异常消息
        /// </summary>
        public static string ToBase64String(string fontFile, string text, Color foreColor, Color backColor, bool antiAlias, float emPixels)
        {
            // Any exception from Paint or saving, a non-font file included, comes back as a string
            // starting with "fail: " instead of being thrown.
            try
            {
                using (var bitmap = Paint(fontFile, text, foreColor, backColor, antiAlias, emPixels))
                using (var ms = new MemoryStream())
                {
                    bitmap.Save(ms, ImageFormat.Png);
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            catch (Exception ex)
            {
                return "fail: " + ex.Message;
            }
        }

        /// <summary>
        /// 生成PNG图片文件, 成功时返回空值, 失败时返回异常消息
        /// </summary>
        public static string Save(string fontFile, string imgFile, string text, Color foreColor, Color backColor, bool antiAlias, float emPixels)
        {
            try
            {
                using (var bitmap = Paint(fontFile, text, foreColor, backColor, antiAlias, emPixels))
                {
                    bitmap.Save(imgFile, ImageFormat.Png);
                }
                // Empty means success; otherwise the exception message is returned.
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private static unsafe Bitmap Paint(string fontFile, string text, Color foreColor, Color backColor, bool antiAlias, float emPixels)
        {
            // Without text the font's title is drawn; with no title entry text becomes null,
            // nothing is drawn and the image is one pixel wide.
            if (string.IsNullOrEmpty(text))
            {
                using (var reader = new FontReader(fontFile))
                {
                    reader.GetFontFileInfo().TryGetValue("title", out text);
                }
            }

            var data = File.ReadAllBytes(fontFile);
            fixed (byte* bytes = data)
            {
                // A count below one means no font header was recognized.
                if (StbTrueType.stbtt_GetNumberOfFonts(bytes) < 1) throw new InvalidDataException(fontFile + " is not a font file.");
            }
            // Non-zero winding lets overlapping contours fill as a union instead of cutting holes.
            using (var font = StbTrueType.CreateFont(data, 0) ?? throw new InvalidDataException(fontFile + " is not a font file."))
            using (var path = new GraphicsPath(FillMode.Winding))
            {
                int ascent, descent, lineGap;
                StbTrueType.stbtt_GetFontVMetrics(font, &ascent, &descent, &lineGap);
                // Pixels per font unit: 16 em pixels over 1000 units per em give 0.016.
                var scale = StbTrueType.stbtt_ScaleForMappingEmToPixels(font, emPixels);
                var penX = 0;
                // Surrogate pairs are read as one code point; a lone surrogate makes
                // ConvertToUtf32 throw.
                for (var i = 0; i < (text ?? "").Length; i += char.IsSurrogatePair(text, i) ? 2 : 1)
                {
                    // A missing character maps to glyph 0, the missing-glyph shape.
                    var glyph = StbTrueType.stbtt_FindGlyphIndex(font, char.ConvertToUtf32(text, i));
                    int advance, leftSideBearing;
                    StbTrueType.stbtt_GetGlyphHMetrics(font, glyph, &advance, &leftSideBearing);
                    StbTrueType.stbtt_vertex* vertices;
                    // Glyphs without outlines, such as a space, only advance the pen.
                    var count = StbTrueType.stbtt_GetGlyphShape(font, glyph, &vertices);
                    var current = PointF.Empty;
                    for (var v = 0; v < count; v++)
                    {
                        // Font y grows upward and bitmap y downward; the baseline lands ascent *
                        // scale pixels from the top, e.g. 800 * 0.016 = 12.8.
                        var point = new PointF((penX + vertices[v].x) * scale, (ascent - vertices[v].y) * scale);
                        var control = new PointF((penX + vertices[v].cx) * scale, (ascent - vertices[v].cy) * scale);
                        switch (vertices[v].type)
                        {
                            case StbTrueType.STBTT_vmove:
                                path.StartFigure();
                                break;
                            case StbTrueType.STBTT_vline:
                                path.AddLine(current, point);
                                break;
                            case StbTrueType.STBTT_vcurve:
                                // GDI+ lacks quadratic Béziers, so each cubic control lies two
                                // thirds of the way from an end point to the quadratic control:
                                // (0,0), (3,3), (6,0) gives (2,2) and (4,2).
                                path.AddBezier(current,
                                    new PointF(current.X + 2 * (control.X - current.X) / 3, current.Y + 2 * (control.Y - current.Y) / 3),
                                    new PointF(point.X + 2 * (control.X - point.X) / 3, point.Y + 2 * (control.Y - point.Y) / 3),
                                    point);
                                break;
                            case StbTrueType.STBTT_vcubic:
                                path.AddBezier(current, control,
                                    new PointF((penX + vertices[v].cx1) * scale, (ascent - vertices[v].cy1) * scale), point);
                                break;
                        }
                        current = point;
                    }
                    StbTrueType.stbtt_FreeShape(font, vertices);
                    // Closing the figures adds each contour's last segment back to its start.
                    path.CloseAllFigures();
                    // Only advance widths move the pen; no kerning is applied.
                    penX += advance;
                }

                // Sizes round up and stay at least 1 pixel, since a zero-sized Bitmap throws; e.g.
                // 5000 units of advance at 0.016 is 80 pixels. Ink outside the advances or ascent
                // and descent is cut off.
                var bitmap = new Bitmap(Math.Max(1, (int)Math.Ceiling(penX * scale)), Math.Max(1, (int)Math.Ceiling((ascent - descent) * scale)));
                using (var graphics = Graphics.FromImage(bitmap))
                using (var brush = new SolidBrush(foreColor))
                {
                    graphics.SmoothingMode = antiAlias ? SmoothingMode.AntiAlias : SmoothingMode.None;
                    graphics.Clear(backColor);
                    graphics.FillPath(brush, path);
                }
                // The caller disposes the returned bitmap.
                return bitmap;
            }
        }
    }
}
