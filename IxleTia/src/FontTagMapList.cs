/*
 * Named list type for FontTagMapItem entries, adding nothing to List.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontTagMapList : List<FontTagMapItem>
    { }
}
