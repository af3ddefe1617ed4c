namespace selvoRix.Entity
{
    /// <summary>
    /// 表格位置项: 字形在 glyf 表中的偏移与长度
    /// </summary>
    public class LocaTableItem
    {
        public int offset { get; set; }

        public int length { get; set; }
    }
}
