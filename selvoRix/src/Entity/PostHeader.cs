/*
 * Holds the leading fields of a TrueType post table: format, italic angle, underline position and
 * thickness, and the fixed-pitch flag.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// PostScript 表头
    /// </summary>
    public class PostHeader
    {
        public Fixed formatType { get; set; }

        public Fixed italicAngle { get; set; }

        public short underlinePosition { get; set; }

        public short underlineThickness { get; set; }

        public uint isFixedPitch { get; set; }
    }
}
