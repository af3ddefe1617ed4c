/*
 * Named list type for FontSetItem entries, adding nothing to List.
 */
using System.Collections.Generic;
using syneTia;

namespace IxleTia
{
    public class FontSetList : List<FontSetItem>
    { }
}
