/*
 * Region and phone prefix pairs plus a plain list of them, outside BaseDataEntity.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class PhoneNumberPrefixItem
    {

        public string Region { get; set; }

        public string Prefix { get; set; }
    }

    public class PhoneNumberPrefixList : List<PhoneNumberPrefixItem>
    {
        
    }
}
