/*
 * Pairs the name table header with its records, one per stored string.
 */
using System.Collections.Generic;

namespace selvoRix.Entity
{
    /// <summary>
    /// 命名表
    /// </summary>
    public class NameTable
    {
        public NameHeader NameHeader { get; set; }

        public List<NameRecord> NameRecords { get; set; }
    }
}
