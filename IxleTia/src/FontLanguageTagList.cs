/*
 * Defines a data entity pairing a tag Name with display Text, and a plain list type for those
 * entities.
 */
using System.Collections.Generic;
using syneTia;

namespace IxleTia
{
    public class FontLanguageTagItem : BaseDataEntity
    {
        public string Name { get; set; }

        public string Text { get; set; }
    }

    public class FontLanguageTagList : List<FontLanguageTagItem>
    { }
}
