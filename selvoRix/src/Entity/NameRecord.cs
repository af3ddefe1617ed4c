/*
 * One name table entry: identifiers that locate a string in the storage area, plus nameString for
 * the decoded text.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 命名记录
    /// </summary>
    public class NameRecord
    {
        public ushort platformID { get; set; }

        public ushort encodingID { get; set; }

        public ushort languageID { get; set; }

        public ushort nameID { get; set; }

        public ushort stringLength { get; set; }

        /// <summary>
        /// Counted from the storage area start given by NameHeader.storageOffset.
        /// </summary>
        public ushort stringOffset { get; set; }

        public string nameString { get; set; }
    }
}
