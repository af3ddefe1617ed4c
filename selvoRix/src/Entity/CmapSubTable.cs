/*
 * One cmap encoding record plus the header of the subtable it points to; Format4 holds the segment
 * arrays of a format 4 subtable.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 字符集映射子表
    /// </summary>
    public class CmapSubTable
    {
        public ushort platformID { get; set; }

        public ushort encodingID { get; set; }

        public uint offset { get; set; }

        public ushort format { get; set; }

        public ushort length { get; set; }

        public ushort version { get; set; }

        public CmapSubTableFormat4 Format4 { get; set; }
    }
}
