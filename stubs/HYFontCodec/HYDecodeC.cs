/*
 * Replacement for the outside font decoder HYFontCodecCS (see README): FontDecode reads a font
 * file (TrueType or CFF outlines, parsed by StbTrueTypeSharp) into the CharsInfo that the painter
 * draws from. Only the members that EvdaRio calls.
 */
using System.IO;
using FontParserEntity;
using StbTrueTypeSharp;

namespace HYFontCodecCS
{
    public enum HYRESULT
    {
        HYRESULT_SUCCESS = 0,
        HYRESULT_FAIL = 1
    }

    public class HYDecodeC
    {
        public CharsInfo GlyphChars { get; private set; }

        public unsafe HYRESULT FontDecode(string fontFileName)
        {
            if (!File.Exists(fontFileName))
            {
                return HYRESULT.HYRESULT_FAIL;
            }
            var data = File.ReadAllBytes(fontFileName);
            // shorter than a font's 12-byte offset table
            if (data.Length < 12)
            {
                return HYRESULT.HYRESULT_FAIL;
            }
            fixed (byte* bytes = data)
            {
                if (StbTrueType.stbtt_GetNumberOfFonts(bytes) < 1)
                {
                    return HYRESULT.HYRESULT_FAIL;
                }
            }
            var font = StbTrueType.CreateFont(data, 0);
            if (font == null)
            {
                return HYRESULT.HYRESULT_FAIL;
            }
            GlyphChars = new CharsInfo(font);
            return HYRESULT.HYRESULT_SUCCESS;
        }
    }
}
