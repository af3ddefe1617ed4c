using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// 用户统计列表
    /// </summary>
    public class CommonUserStatisticsList : List<CommonUserStatisticsItem>
    { }
}
