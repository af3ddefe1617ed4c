/*
 * Mirrors a TrueType cmap format 4 subtable, which maps character codes to glyph ids by segments.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 字符集映射子表格式4
    /// </summary>
    public class CmapSubTableFormat4
    {
        /// <summary>
        /// Twice the segment count, as stored in the file. Each segment array has segCountX2 / 2
        /// entries, so 8 means 4 segments.
        /// </summary>
        public ushort segCountX2 { get; set; }

        public ushort searchRange { get; set; }

        public ushort entrySelector { get; set; }

        public ushort rangeShift { get; set; }

        public ushort[] endCount { get; set; }

        public ushort reservedPad { get; set; }

        public ushort[] startCount { get; set; }

        public short[] idDelta { get; set; }

        public ushort[] idRangeOffset { get; set; }

        public ushort[] glyphIdArray { get; set; }
    }
}
