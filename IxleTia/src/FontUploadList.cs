/*
 * Typed list of FontUploadItem entries that adds nothing to List.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class FontUploadList :List<FontUploadItem>
    {
        public FontUploadList()
        {
            
        }
    }
}
