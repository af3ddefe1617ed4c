/*
 * Entity carrying a single IP address string alongside the inherited BaseDataEntity members.
 */
using syneTia;

namespace IxleTia
{
    public class IpItem : BaseDataEntity
    {
        public string Ip { get; set; }
    }
}
