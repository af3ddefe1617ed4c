/*
 * Renders font preview PNGs. FontImageBuilder decodes the font file once in its constructor and
 * keeps the decoded glyph set. It records a load failure in ExceptionMessage instead of throwing.
 * BuildImageCh draws one large sample character beside a grid of small ones, and BuildImageEn
 * draws a four-line Latin paragraph. Each draws onto a 600x400 bitmap saved to the given path.
 * FontImageBuilder1 repeats the Chinese layout in one static call and decodes the font on every
 * call.
 */
using FontParserEntity;
using FontParserPainter;
using HYFontCodecCS;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace EvdaRio
{
    /// <summary> 字体图片 </summary>
    public class FontImageBuilder
    {
        /// <summary>
        /// Stays null when decoding fails; both build methods check it first and return a failure
        /// string instead of drawing.
        /// </summary>
        private readonly CharsInfo _charsInfo;

        /// <summary> 字体图片 </summary>
        public FontImageBuilder(string fontFileName)
        {
            HYDecodeC fontInfo = new HYDecodeC();
            // Failure is reported two ways: FontDecode's result code, and an exception caught
            // below. Both end with a message set and no glyph set.
            try
            {
                var result = fontInfo.FontDecode(fontFileName);
                if (result != HYRESULT.HYRESULT_SUCCESS)
                {
                    // The result code goes into the message. The glyph set stays null, so later
                    // builds return "fail: font is invalid".
                    this.ExceptionMessage = string.Format("fail: load font, {0}", result);
                }
                else
                {
                    this._charsInfo = fontInfo.GlyphChars;
                }
            }
            catch (Exception ex)
            {
                this.ExceptionMessage = "fail: load font, " + ex.Message;
            }
        }

        /// <summary>
        /// Null after a successful load; otherwise it starts with "fail: load font". Read it to
        /// learn why builds fail.
        /// </summary>
        public string ExceptionMessage { get; private set; }

        /// <summary> 构建图片 </summary>
        public string BuildImageCh(string imgFileName)
        {
            if (_charsInfo == null)
            {
                return "fail: font is invalid";
            }

            MainPainter mainPainter = new MainPainter(this._charsInfo);

            // The large character fills 50..350 on both axes, which leaves the strip from x 390
            // free for the small grid.
            using (Bitmap bitmap = new Bitmap(600, 400))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                    g.Clear(Color.FromArgb(41, 41, 41)); // 2D2929
                    mainPainter.DrawChar(g, "永", new RectangleF(50, 50, 300, 300), Color.White);

                    // The small samples sit in 40x40 cells in three columns at x 390, 450 and 510.
                    // Four rows are spaced 70 apart from y 75, so the last row ends at 285+40 =
                    // 325, inside the 400-pixel height.
                    mainPainter.DrawChar(g, "东", new RectangleF(390, 75, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "国", new RectangleF(450, 75, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "三", new RectangleF(510, 75, 40, 40), Color.White);

                    mainPainter.DrawChar(g, "力", new RectangleF(390, 145, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "今", new RectangleF(450, 145, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "书", new RectangleF(510, 145, 40, 40), Color.White);

                    mainPainter.DrawChar(g, "鹰", new RectangleF(390, 215, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "酬", new RectangleF(450, 215, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "鬣", new RectangleF(510, 215, 40, 40), Color.White);

                    mainPainter.DrawChar(g, "爱", new RectangleF(390, 285, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "袋", new RectangleF(450, 285, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "永", new RectangleF(510, 285, 40, 40), Color.White);

                    // Graphics.Save only records the drawing state; the pixels reach the file
                    // through bitmap.Save, after this Graphics is disposed.
                    g.Save();
                }

                // The file is PNG whatever its extension. Errors from writing are not caught here
                // and reach the caller.
                bitmap.Save(imgFileName, ImageFormat.Png);
            }

            // Success is this literal string; failures return strings starting with "fail:".
            return "success";
        }

        /// <summary> 构建图片 </summary>
        public string BuildImageEn(string imgFileName)
        {
            if (_charsInfo == null)
            {
                return "fail: font is invalid";
            }

            MainPainter mainPainter = new MainPainter(this._charsInfo);

            using (Bitmap bitmap = new Bitmap(600, 400))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                    g.Clear(Color.FromArgb(74, 92, 153)); // 4a5c99
                    // The whole canvas is the paragraph's area; the two numeric arguments go to
                    // MainPainter unchanged.
                    mainPainter.DrawParagraph(g, Paragraph, new RectangleF(0, 0, 600, 400), 80, 64, Color.White);

                    g.Save();
                }

                bitmap.Save(imgFileName, ImageFormat.Png);
            }

            return "success";
        }

        /// <summary>
        /// The four lines cover A to Z once, last letters first, with 5, 7, 9 and 5 characters.
        /// </summary>
        private static readonly List<string> Paragraph = new List<string>
        {
            "VWXYZ",
            "OPQRSTU",
            "FGHIJKLMN",
            "ABCDE"
        };
    }

    /// <summary>
    /// Needs no instance, but unlike FontImageBuilder it catches nothing: exceptions from decoding
    /// or saving reach the caller.
    /// </summary>
    public class FontImageBuilder1
    {
        /// <summary> 构建图片 </summary>
        public static bool BuildImage(string fontFileName, string imgFileName)
        {
            var fontInfo = new HYDecodeC();
            var result = fontInfo.FontDecode(fontFileName);
            if (result != HYRESULT.HYRESULT_SUCCESS)
            {
                // A failed decode prints the result code and returns false without writing any
                // image.
                Console.Write(result);
                return false;
            }

            var mainPainter = new MainPainter(fontInfo.GlyphChars);

            using (Bitmap bitmap = new Bitmap(600, 400))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                    g.Clear(Color.FromArgb(41, 41, 41)); // 2D2929
                    mainPainter.DrawChar(g, "永", new RectangleF(50, 50, 300, 300), Color.White);

                    mainPainter.DrawChar(g, "东", new RectangleF(390, 75, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "国", new RectangleF(450, 75, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "三", new RectangleF(510, 75, 40, 40), Color.White);

                    mainPainter.DrawChar(g, "力", new RectangleF(390, 145, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "今", new RectangleF(450, 145, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "书", new RectangleF(510, 145, 40, 40), Color.White);

                    mainPainter.DrawChar(g, "鹰", new RectangleF(390, 215, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "酬", new RectangleF(450, 215, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "鬣", new RectangleF(510, 215, 40, 40), Color.White);

                    mainPainter.DrawChar(g, "爱", new RectangleF(390, 285, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "袋", new RectangleF(450, 285, 40, 40), Color.White);
                    mainPainter.DrawChar(g, "永", new RectangleF(510, 285, 40, 40), Color.White);

                    g.Save();
                }

                bitmap.Save(imgFileName, ImageFormat.Png);
            }

            return true;
        }
    }
}
