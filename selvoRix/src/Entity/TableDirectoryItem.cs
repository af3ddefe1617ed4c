/*
 * One sfnt table directory entry: a table's four-character tag with its checksum, byte offset and
 * length.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 表格目录项
    /// </summary>
    public class TableDirectoryItem
    {
        public string tag { get; set; }

        public uint checkSum { get; set; }

        public uint offset { get; set; }

        public uint length { get; set; }
    }
}
