using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// 客户端操作统计列表
    /// </summary>
    public class ClientOperaStatisticsList : List<ClientOperaStatisticsItem>
    { }
}
