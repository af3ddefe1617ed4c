/*
 * Reads three values from a NameValueCollection of headers once, at construction, and IsInvalid
 * reports when any of them is missing or out of range.
 */
using System.Collections.Specialized;

namespace IxleTia.Enterprise
{
    public class EsRequestHeaderItem
    {
        public EsRequestHeaderItem(NameValueCollection headers)
        {
            int platformId;

            // A missing or non-numeric PlatformId header becomes -1, so IsInvalid flags it.
            PlatformId = !int.TryParse(headers["PlatformId"], out platformId) ? -1 : platformId;
            ClientVersion = headers["ClientVersion"];
            DiskSn = headers["DiskSn"];
        }

        public int PlatformId { get; set; }
        public string ClientVersion { get; set; }
        public string DiskSn { get; set; }
        /// <summary>
        /// Valid platform ids are 0 to 2, so "3" or "abc" make the item invalid, as does a blank
        /// ClientVersion or DiskSn.
        /// </summary>
        public bool IsInvalid { get { return PlatformId < 0 || PlatformId  > 2 || string.IsNullOrWhiteSpace(ClientVersion) || string.IsNullOrWhiteSpace(DiskSn); } }
    }
}
