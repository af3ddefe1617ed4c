/*
 * Groups a cmap table's header with its list of subtables.
 */
using System.Collections.Generic;

namespace selvoRix.Entity
{
    /// <summary>
    /// 字符集映射表
    /// </summary>
    public class CmapTable
    {
        public CmapHeader CmapHeader { get; set; }

        public List<CmapSubTable> CmapSubTables { get; set; }
    }
}
