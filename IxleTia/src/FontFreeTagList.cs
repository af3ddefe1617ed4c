/*
 * Named list type for FontFreeTagItem entries, adding nothing to List.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class FontFreeTagList : List<FontFreeTagItem>
    { }
}
