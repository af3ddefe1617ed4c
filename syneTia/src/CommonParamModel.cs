/*
 * The client's common request parameters, sent as the headers PlatformId, DiskSn, ClientVersion and
 * ClientOemTag.
 */
namespace syneTia
{
    public class CommonParamModel
    {
        public int PlatformId { get; set; }

        public string DiskSn { get; set; }

        public string ClientVersion { get; set; }

        public string ClientOemTag { get; set; }
    }
}
