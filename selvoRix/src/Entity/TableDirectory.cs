using System.Collections.Generic;

namespace selvoRix.Entity
{
    /// <summary>
    /// 表格目录: 表标签 → 目录项
    /// </summary>
    public class TableDirectory : Dictionary<string, TableDirectoryItem>
    {
    }
}
