/*
 * Records a UserGuid, platform id, client version and DiskSn; the last three share their names
 * with the values EsRequestHeaderItem reads.
 */
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsUserLoginLogItem : BaseDataEntity
    {
        public string UserGuid { get; set; }
        public int PlatformId { get; set; }
        public string ClientVersion { get; set; }
        public string DiskSn { get; set; }
    }
}
