/*
 * Header of one glyph record: the contour count and the bounding box, in font units.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 符号项头部
    /// </summary>
    public class GlyfTableItemHead
    {
        /// <summary>
        /// In the TrueType format, a negative value marks a composite glyph.
        /// </summary>
        public short numberOfContours { get; set; }

        public short xMin { get; set; }

        public short yMin { get; set; }

        public short xMax { get; set; }

        public short yMax { get; set; }
    }
}
