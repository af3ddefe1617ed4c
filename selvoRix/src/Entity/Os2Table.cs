/*
 * Fields of a font's OS/2 table. They cover average width, weight and width classes, embedding
 * flags, script and strikeout metrics, character-set bit ranges, vendor tag, style flags and line
 * metrics.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// OS/2和Windows 指标表
    /// </summary>
    public class Os2Table
    {
        public short xAvgCharWidth { get; set; }

        /// <summary>
        /// Under the OpenType convention, 400 is regular and 700 is bold.
        /// </summary>
        public ushort usWeightClass { get; set; }

        public ushort usWidthClass { get; set; }

        /// <summary>
        /// Embedding permission bits, to be tested as a bit mask and not compared as a number.
        /// </summary>
        public short fsType { get; set; }

        public short ySubscriptXSize { get; set; }

        public short ySubscriptYSize { get; set; }

        public short ySubscriptXOffset { get; set; }

        public short ySubscriptYOffset { get; set; }

        public short ySuperscriptXSize { get; set; }

        public short ySuperscriptYSize { get; set; }

        public short ySuperscriptXOffset { get; set; }

        public short ySuperscriptYOffset { get; set; }

        public short yStrikeoutSize { get; set; }

        public short yStrikeoutPosition { get; set; }

        public short sFamilyClass { get; set; }

        public Panose panose { get; set; }

        /// <summary>
        /// Together the four ranges form one 128-bit mask of the Unicode blocks the font claims to
        /// cover, starting at bit 0 of ulUnicodeRange1.
        /// </summary>
        public uint ulUnicodeRange1 { get; set; }

        public uint ulUnicodeRange2 { get; set; }

        public uint ulUnicodeRange3 { get; set; }

        public uint ulUnicodeRange4 { get; set; }

        /// <summary>
        /// Four-character vendor tag.
        /// </summary>
        public string achVendID { get; set; }

        public ushort fsSelection { get; set; }

        public ushort usFirstCharIndex { get; set; }

        public ushort usLastCharIndex { get; set; }

        public short sTypoAscender { get; set; }

        public short sTypoDescender { get; set; }

        public short sTypoLineGap { get; set; }

        /// <summary>
        /// Both Win values are positive distances, above and below the baseline.
        /// </summary>
        public ushort usWinAscent { get; set; }

        public ushort usWinDescent { get; set; }

        public uint ulCodePageRange1 { get; set; }

        public uint ulCodePageRange2 { get; set; }

        public short sxHeight { get; set; }

        public short sCapHeight { get; set; }

        public ushort usDefaultChar { get; set; }

        public ushort usBreakChar { get; set; }

        public ushort usMaxContext { get; set; }
    }
}
