/*
 * Writes an SVG font document holding a TrueType font's face-level metrics. Font2Svg parses the
 * needed tables through FontReader and closes the reader. It then formats values from the name,
 * head, OS/2, post and first format-4 cmap tables into a font-face element. Only an empty
 * missing-glyph element follows; no glyph outlines are written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using selvoRix.Entity;

namespace selvoRix
{
    public class FontConverter
    {
        /// <summary>
        /// 将ttf字体转换为svg字体
        /// </summary>
        public void Font2Svg(string fontFileName, string svgFileName)
        {
            // Declared outside the using so the parsed tables outlive the reader, which is
            // disposed before any output is written.
            FontTable fontTable;
            using (FontReader reader = new FontReader(fontFileName))
                fontTable = reader.GetFontTable(new List<string>() { "cmap", "glyf", "head", "loca", "name", "OS/2", "post" });
            // If no cmap subtable has a format 4 body, Find returns null and this line throws
            // before the output file is created.
            CmapSubTableFormat4 format4 = fontTable.CmapTable.CmapSubTables.Find(subTable => subTable.Format4 != null).Format4;

            // Overwrites any existing file and writes no byte order mark, so the XML declaration
            // comes first.
            using (StreamWriter sw = new StreamWriter(svgFileName, false, new UTF8Encoding(false)))
            {
                sw.WriteLine(@"<?xml version=""1.0"" standalone=""no""?>");
                sw.WriteLine(@"<!DOCTYPE svg PUBLIC ""-//W3C//DTD SVG 1.1//EN"" ""http://www.w3.org/Graphics/SVG/1.1/DTD/svg11.dtd"" >");
                sw.WriteLine(@"<svg xmlns=""http://www.w3.org/2000/svg"" xmlns:xlink=""http://www.w3.org/1999/xlink"" version=""1.1"">");
                sw.WriteLine("<metadata>");
                sw.WriteLine("Created by Fontsmith at {0}", DateTime.Now);
                // Name records are taken by list position (first, seventh, second), not by name
                // ID; fewer than seven records throws at the font element.
                sw.WriteLine("{0}", fontTable.NameTable.NameRecords[0].nameString);
                sw.WriteLine("</metadata>");
                sw.WriteLine(@"<defs>");
                // Placeholder {1} is reused, so both default advances equal unitsPerEm.
                sw.WriteLine(@"<font id=""{0}"" horiz-adv-x=""{1}"" vert-adv-y=""{1}"" >", fontTable.NameTable.NameRecords[6].nameString, fontTable.HeadTable.unitsPerEm);
                sw.WriteLine("\t<font-face");
                sw.WriteLine("\t\tfont-family=\"{0}\"", fontTable.NameTable.NameRecords[1].nameString);
                sw.WriteLine("\t\tfont-weight=\"{0}\"", fontTable.Os2Table.usWeightClass);
                sw.WriteLine("\t\tfont-stretch=\"normal\"");
                sw.WriteLine("\t\tfont-style=\"normal\"");
                sw.WriteLine("\t\tunits-per-em=\"{0}\"", fontTable.HeadTable.unitsPerEm);
                sw.WriteLine("\t\tpanose-1=\"{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}\"", fontTable.Os2Table.panose.bFamilyType, fontTable.Os2Table.panose.bSerifStyle, fontTable.Os2Table.panose.bWeight, fontTable.Os2Table.panose.bProportion, fontTable.Os2Table.panose.bContrast, fontTable.Os2Table.panose.bStrokeVariation, fontTable.Os2Table.panose.bArmStyle, fontTable.Os2Table.panose.bLetterform, fontTable.Os2Table.panose.bMidline, fontTable.Os2Table.panose.bXHeight);
                sw.WriteLine("\t\tascent=\"{0}\"", fontTable.Os2Table.sTypoAscender);
                sw.WriteLine("\t\tdescent=\"{0}\"", fontTable.Os2Table.sTypoDescender);
                sw.WriteLine("\t\tbbox=\"{0} {1} {2} {3}\"", fontTable.HeadTable.xMin, fontTable.HeadTable.yMin, fontTable.HeadTable.xMax, fontTable.HeadTable.yMax);
                sw.WriteLine("\t\tunderline-thickness=\"{0}\"", fontTable.PostTable.PostHeader.underlineThickness);
                sw.WriteLine("\t\tunderline-position=\"{0}\"", fontTable.PostTable.PostHeader.underlinePosition);
                // Hex is unpadded. The last format 4 segment is the 0xFFFF terminator, so Length -
                // 2 picks the final real segment: endCount {..., 0x7E, 0xFFFF} with startCount[0]
                // 0x20 gives U+20-7E.
                sw.WriteLine("\t\tunicode-range=\"U+{0}-{1}\"", format4.startCount[0].ToString("X"), format4.endCount[format4.endCount.Length - 2].ToString("X"));
                sw.WriteLine("\t/>");
                sw.WriteLine("\t<missing-glyph />");
                sw.WriteLine("</font>");
                sw.WriteLine("</defs>");
                sw.WriteLine("</svg>");
                sw.Close();
            }
        }
    }
}
