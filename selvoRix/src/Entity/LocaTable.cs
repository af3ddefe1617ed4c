using System.Collections.Generic;

namespace selvoRix.Entity
{
    /// <summary>
    /// 表格位置表
    /// </summary>
    public class LocaTable : List<LocaTableItem>
    {
    }
}
