/*
 * Holds the ten one-byte PANOSE classification digits of a font, one property per digit in the
 * standard's order, from family type through x-height.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// PANOSE 分类
    /// </summary>
    public class Panose
    {
        public byte bFamilyType { get; set; }

        public byte bSerifStyle { get; set; }

        public byte bWeight { get; set; }

        public byte bProportion { get; set; }

        public byte bContrast { get; set; }

        public byte bStrokeVariation { get; set; }

        public byte bArmStyle { get; set; }

        public byte bLetterform { get; set; }

        public byte bMidline { get; set; }

        public byte bXHeight { get; set; }
    }
}
