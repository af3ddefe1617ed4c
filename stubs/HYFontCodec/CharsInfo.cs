/*
 * Replacement for the outside FontParserEntity.CharsInfo (see README): the decoded font that
 * MainPainter draws its glyphs from.
 */
using StbTrueTypeSharp;

namespace FontParserEntity
{
    public class CharsInfo
    {
        internal readonly StbTrueType.stbtt_fontinfo Font;
        internal readonly int Ascent;
        internal readonly int Descent;

        internal unsafe CharsInfo(StbTrueType.stbtt_fontinfo font)
        {
            Font = font;
            int ascent, descent, lineGap;
            StbTrueType.stbtt_GetFontVMetrics(font, &ascent, &descent, &lineGap);
            Ascent = ascent;
            Descent = descent;
        }
    }
}
