/*
 * Stand-in for CorelDRAW's document types (Corel.Interop.VGCore), a host program that is not rebuilt
 * here (see README): a shape, its type and its text story.
 */
namespace Corel.Interop.VGCore
{
    public enum cdrShapeType
    {
        cdrNoShape,
        cdrRectangleShape,
        cdrTextShape
    }

    public class Shape
    {
        public cdrShapeType Type { get; set; }

        /// <summary>
        /// The text of a text shape; null for other shapes.
        /// </summary>
        public Text Text { get; set; }
    }

    public class Text
    {
        public TextRange Story { get; set; } = new TextRange();
    }

    public class TextRange
    {
        public string Font { get; set; }

        public string Text { get; set; }
    }
}
