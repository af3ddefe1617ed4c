/*
 * Holds the subtable count read from the head of a font's cmap table.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 字符集映射表头
    /// </summary>
    public class CmapHeader
    {
        public ushort NumTables { get; set; }
    }
}
