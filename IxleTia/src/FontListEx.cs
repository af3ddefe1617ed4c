/*
 * Data entity that wraps a plain List of FontItem objects, so a font list can travel with the base
 * entity's error flag and message. It can be built from an error flag or code with a message, or
 * from a data reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontListEx : BaseDataEntity
    {
        public FontListEx()
        { }

        public FontListEx(Boolean exception, String exceptionMessage)
            : base(exception, exceptionMessage)
        { }

        public FontListEx(String exceptionCode, String exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        { }

        public FontListEx(IDataReader dataReader)
            : base(dataReader)
        { }

        /// <summary>
        /// This is a plain List, so FontList helpers such as the recursive queries are not
        /// available on it without copying into a FontList.
        /// </summary>
        public List<FontItem> List { get; set; }
    }
}
