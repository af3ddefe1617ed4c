/*
 * Named list type for FontSearchItem entries, adding nothing to List.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontSearchList : List<FontSearchItem>
    { }
}
