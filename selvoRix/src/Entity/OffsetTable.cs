/*
 * Directory header at the start of a font file: the table count and the binary-search fields.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 偏移表
    /// </summary>
    public class OffsetTable
    {
        public ushort numTables { get; set; }

        public ushort searchRange { get; set; }

        public ushort entrySelector { get; set; }

        public ushort rangeShift { get; set; }
    }
}
