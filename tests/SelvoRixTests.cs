/*
 * Checks the selvoRix font reader, SVG converter, font loader and two image builders against
 * system fonts under /usr/share/fonts. FontReader parses tables by tag inside using blocks, and
 * glyph outlines rebuilt from delta coordinates are compared with their stored boxes. The image
 * builders either return base64 PNG text or write a file, and report failure through a returned
 * string instead of an exception. Decode and CountPixels are shared with the EvdaRio tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using selvoRix;
using selvoRix.ImageBuilder;
using Xunit;

namespace Tests
{
    public class SelvoRixTests
    {
        /// <summary>
        /// Fixed system font paths, so these font packages must be installed where the tests run.
        /// </summary>
        public const string Sans = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
        public const string SansBold = "/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf";
        public const string Chinese = "/usr/share/fonts/truetype/arphic-gbsn00lp/gbsn00lp.ttf";
        public const string Otf = "/usr/share/fonts/opentype/cantarell/Cantarell-Regular.otf";

        [Fact]
        public void FontFileInfoPrefersChineseTitle()
        {
            using (var reader = new FontReader(Sans))
            {
                // GetFontFileInfo returns name strings under keys such as title, subtitle,
                // postname and version.
                var info = reader.GetFontFileInfo();
                Assert.Equal("DejaVu Sans", info["title"]);
                Assert.Equal("Book", info["subtitle"]);
                Assert.Equal("DejaVuSans", info["postname"]);
                Assert.StartsWith("Version 2.37", info["version"]);
            }
            using (var reader = new FontReader(Chinese))
            {
                // The title contains CJK Unified Ideographs (U+4E00–U+9FFF), so the Chinese name
                // is the one returned.
                var title = reader.GetFontFileInfo()["title"];
                Assert.Contains(title, c => c >= 0x4E00 && c <= 0x9FFF);
            }
        }

        [Fact]
        public void FontTableValues()
        {
            using (var reader = new FontReader(Sans))
            {
                // Tables are requested by tag, and each comes back as a typed property.
                var table = reader.GetFontTable(new List<string> { "head", "hhea", "maxp", "OS/2", "post", "cmap" });
                Assert.Equal(2048, table.HeadTable.unitsPerEm);
                // indexToLocFormat 1 means long loca offsets. The em size and the ascender and
                // descender figures are the ones the image height check below relies on.
                Assert.Equal(1, table.HeadTable.indexToLocFormat);
                Assert.Equal(1901, table.HheaTable.ascender);
                Assert.Equal(-483, table.HheaTable.descender);
                Assert.True(table.MaxpTable.numGlyphs > 5000);
                Assert.Equal(400, table.Os2Table.usWeightClass);
                Assert.Equal(2, table.Os2Table.panose.bFamilyType);
                Assert.Equal(-40, table.PostTable.PostHeader.underlinePosition);
                Assert.Equal(90, table.PostTable.PostHeader.underlineThickness);
                // In a format 4 subtable segCountX2 is twice the segment count, so startCount must
                // hold segCountX2 / 2 entries.
                Assert.Contains(table.CmapTable.CmapSubTables, s => s.format == 4 && s.Format4.startCount.Length == s.Format4.segCountX2 / 2);
            }
            // An empty tag list throws ArgumentNullException rather than giving an empty result.
            Assert.Throws<ArgumentNullException>(() => new FontReader(Sans).GetFontTable(new List<string>()));
        }

        [Fact]
        public void GlyphCoordinatesFollowRepeatedFlags()
        {
            // the second font keeps its glyph offsets in the short loca form (halved 16-bit values)
            foreach (var (font, outlined, offMost) in new[] { (Sans, 1000, 18), ("/usr/share/fonts/truetype/dejavu/DejaVuSans-ExtraLight.ttf", 800, 74) })
            using (var reader = new FontReader(font))
            {
                var glyphs = reader.GetFontTable(new List<string> { "glyf" }).GlyfTable;
                // Zero contours means an empty glyph and a negative count a composite one, so only
                // simple outlines are kept.
                var outlines = glyphs.Where(g => g.GlyfTableItemHead.numberOfContours > 0).ToList();
                Assert.True(outlines.Count > outlined);
                var offBox = 0;
                foreach (var glyph in outlines)
                {
                    // Stored coordinates are deltas from the previous point, starting at 0, so the
                    // running sums rebuild absolute points whose extremes should equal the header
                    // box.
                    int x = 0, y = 0, minX = int.MaxValue, maxX = int.MinValue, minY = int.MaxValue, maxY = int.MinValue;
                    for (var i = 0; i < glyph.GlyfTableItemBody.numberOfPoints; i++)
                    {
                        x += glyph.GlyfTableItemBody.xCoordinates[i];
                        y += glyph.GlyfTableItemBody.yCoordinates[i];
                        minX = Math.Min(minX, x); maxX = Math.Max(maxX, x); minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
                    }
                    var head = glyph.GlyfTableItemHead;
                    // A glyph counts as off when any of its four bounds differs.
                    if (head.xMin != minX || head.xMax != maxX || head.yMin != minY || head.yMax != maxY) offBox++;
                }
                // The fonts store a few bounding boxes (18 and 74 of their glyphs) a unit or so off their points.
                Assert.InRange(offBox, 0, offMost);
            }
        }

        [Fact]
        public void Font2SvgWritesHeader()
        {
            // Each Font2Svg call rewrites the same temporary file with an SVG font.
            var svg = Path.GetTempFileName();
            new selvoRix.FontConverter().Font2Svg(Sans, svg);
            var text = File.ReadAllText(svg);
            // The id, family, weight and underline values match the postname, title and table
            // figures asserted in the tests above.
            Assert.Contains("<font id=\"DejaVuSans\" horiz-adv-x=\"2048\"", text);
            Assert.Contains("font-family=\"DejaVu Sans\"", text);
            Assert.Contains("font-weight=\"400\"", text);
            Assert.Contains("underline-position=\"-40\"", text);
            Assert.EndsWith("</svg>", text.Trim());
            // the first cmap subtable of this font is format 0; the range comes from the format 4 one
            new selvoRix.FontConverter().Font2Svg(Chinese, svg);
            Assert.Contains("unicode-range=\"U+9-FFE5\"", File.ReadAllText(svg));
        }

        [Fact]
        public void FontLoaderStylesAndFiles()
        {
            // GetFontByFile reads the style from the file, so oblique counts as Italic, and a
            // missing file gives null.
            Assert.Equal(FontStyle.Regular, FontLoader.GetFontByFile(Sans).Style);
            Assert.Equal(FontStyle.Bold, FontLoader.GetFontByFile(SansBold).Style);
            Assert.Equal(FontStyle.Italic, FontLoader.GetFontByFile("/usr/share/fonts/truetype/dejavu/DejaVuSans-Oblique.ttf").Style);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, FontLoader.GetFontByFile("/usr/share/fonts/truetype/dejavu/DejaVuSans-BoldOblique.ttf").Style);
            Assert.Null(FontLoader.GetFontByFile("/no/such.ttf"));
            Assert.Equal("DejaVu Sans", FontLoader.GetFileFont(Sans, 12).FontFamily.Name);
            // GetFileFont throws ArgumentNullException for a missing file, and GetResoruceFont
            // returns null for empty bytes.
            Assert.Throws<ArgumentNullException>(() => FontLoader.GetFileFont("/no/such.ttf", 12));
            Assert.Equal("DejaVu Sans", FontLoader.GetResoruceFont(File.ReadAllBytes(Sans), 10).FontFamily.Name);
            Assert.Null(FontLoader.GetResoruceFont(new byte[0], 10));
            using (var bitmap = new Bitmap(100, 40))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                // Drawing with each loaded Font checks that all three kinds can be used after
                // loading.
                foreach (var font in new[] { FontLoader.GetFontByFile(Sans), FontLoader.GetFileFont(Sans, 20), FontLoader.GetResoruceFont(File.ReadAllBytes(Sans), 10) })
                    graphics.DrawString("Ag", font, Brushes.Black, 0, 0);
            }
        }

        /// <summary>
        /// The stream is left open because Bitmap reads from it for as long as the image lives.
        /// </summary>
        public static Bitmap Decode(string base64) => new Bitmap(new MemoryStream(Convert.FromBase64String(base64)));

        /// <summary>
        /// Only exact ARGB matches count, so anti-aliased edges are ignored, and thresholds such as
        /// &gt; 500 measure solid ink. Each call makes width × height GetPixel calls.
        /// </summary>
        public static int CountPixels(Bitmap bitmap, Color color)
        {
            var n = 0;
            for (var x = 0; x < bitmap.Width; x++)
                for (var y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb()) n++;
            return n;
        }

        [Fact]
        public void FontImageBuilderDrawsTextInItsColour()
        {
            var builder = new FontImageBuilder();
            // The arguments are font, text, ink, background, a flag, point size and dpi. The
            // height works out as 96 × 2384 / 2048 = 111.75 px, asserted as 112.
            var image = Decode(builder.BuildFontImageBase64String(Sans, "Hi", Color.Red, Color.White, false, 72, 96));
            // 72 pt at 96 dpi is a 96 px em; DejaVu Sans lines are (1901 + 483) / 2048 em high.
            Assert.Equal(112, image.Height);
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(0, 0).ToArgb());
            Assert.True(CountPixels(image, Color.Red) > 500);
            // With the flag true and empty text, the image is wider than the 72-pt "Hi", so
            // something besides the given text is drawn.
            var title = Decode(builder.BuildFontImageBase64String(Sans, "", Color.Black, Color.White, true, 32, 96));
            Assert.True(title.Width > image.Width);
            // A missing or non-font file returns a "fail: " string instead of throwing.
            Assert.StartsWith("fail: ", builder.BuildFontImageBase64String("/no/such.ttf", "x", Color.Black, Color.White, true, 32, 96));
            var junk = Path.GetTempFileName();
            File.WriteAllText(junk, "not a font");
            Assert.StartsWith("fail: ", builder.BuildFontImageBase64String(junk, "x", Color.Black, Color.White, true, 32, 96));
            var file = Path.GetTempFileName();
            // The file overload returns "" on success and writes an image the same size as the
            // base64 one.
            Assert.Equal("", builder.BuildFontImage(Sans, file, "Hi", Color.Red, Color.White, false, 72, 96));
            Assert.Equal(image.Size, new Bitmap(file).Size);
        }

        [Fact]
        public void GlyphTypefaceManagerDrawsOpenTypeOutlines()
        {
            var manager = new GlyphTypefaceManager();
            // This builder takes no dpi and draws the .otf font white on black.
            var image = Decode(manager.BuildFontImageBase64String(Otf, "Ag", Color.White, Color.Black, false, 48));
            Assert.Equal(Color.Black.ToArgb(), image.GetPixel(0, 0).ToArgb());
            Assert.True(CountPixels(image, Color.White) > 200);
            var file = Path.GetTempFileName();
            Assert.Equal("", manager.BuildFontImage(Otf, file, "Ag", Color.White, Color.Black, false, 48));
            Assert.Equal(image.Size, new Bitmap(file).Size);
            // A missing file makes it return a non-empty message.
            Assert.NotEqual("", manager.BuildFontImage("/no/such.otf", file, "Ag", Color.White, Color.Black, false, 48));
        }
    }
}
