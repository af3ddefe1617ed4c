/*
 * Selected fields of a font's head table, including the em size and the global bounding box.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 头格式表
    /// </summary>
    public class HeadTable
    {
        public ushort flags { get; set; }

        public ushort unitsPerEm { get; set; }

        public short xMin { get; set; }

        public short yMin { get; set; }

        public short xMax { get; set; }

        public short yMax { get; set; }

        public ushort macStyle { get; set; }

        public ushort lowestRecPPEM { get; set; }

        public short fontDirectionHint { get; set; }

        /// <summary>
        /// In TrueType, this selects how loca offsets are stored: 0 for halved 16-bit values, 1 for
        /// 32-bit values.
        /// </summary>
        public short indexToLocFormat { get; set; }
    }
}
