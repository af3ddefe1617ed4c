/*
 * Reads client identity values from request headers and decides whether they are usable.
 */
using System.Collections.Specialized;

namespace IxleTia
{
    public class RequestHeaderItem
    {
        public RequestHeaderItem(NameValueCollection headers)
        {
            int platformId;
            // A missing or non-numeric PlatformId becomes -1 so that IsInvalid rejects it.
            PlatformId = int.TryParse(headers["PlatformId"], out platformId) ? platformId : -1;
            DiskSn = headers["DiskSn"];
            ClientVersion = headers["ClientVersion"];
            ClientOemTag = headers["ClientOemTag"];
        }

        public int PlatformId { get; set; }

        public string DiskSn { get; set; }

        public string ClientVersion { get; set; }

        public string ClientOemTag { get; set; }

        /// <summary>
        /// Only platform ids 0 to 2 pass, so 3 is invalid; ClientOemTag is not checked.
        /// </summary>
        public bool IsInvalid => PlatformId < 0 || PlatformId > 2 ||
                                 string.IsNullOrWhiteSpace(DiskSn) || string.IsNullOrWhiteSpace(ClientVersion);
    }
}
