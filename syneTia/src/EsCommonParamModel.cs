/*
 * The enterprise client's request parameters, sent as headers with every enterprise request.
 */
namespace syneTia
{
    public class EsCommonParamModel
    {
        public string PlatformId { get; set; }

        public string ClientVersion { get; set; }

        public string Appid { get; set; }

        public string Timestamp { get; set; }

        public string Sign { get; set; }

        public string DiskSn { get; set; }
    }
}
