/*
 * Header of the name table: format, record count and offset of the string storage.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 命名表头
    /// </summary>
    public class NameHeader
    {
        public ushort format { get; set; }

        public ushort numberOfRecords { get; set; }

        public ushort storageOffset { get; set; }
    }
}
