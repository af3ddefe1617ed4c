/*
 * Contour data of a simple glyph: point flags, delta-encoded coordinates and hinting instructions.
 */
using System.Collections.Generic;

namespace selvoRix.Entity
{
    /// <summary>
    /// 符号项体部 (坐标为相对前一点的增量)
    /// </summary>
    public class GlyfTableItemBody
    {
        /// <summary>
        /// Index of each contour's last point; for example, [3, 7] means two contours of four
        /// points each.
        /// </summary>
        public List<ushort> endPtsOfContours { get; set; }

        public ushort numberOfPoints { get; set; }

        public ushort instructionLength { get; set; }

        public byte[] instructions { get; set; }

        public byte[] flags { get; set; }

        public short[] xCoordinates { get; set; }

        public short[] yCoordinates { get; set; }
    }
}
