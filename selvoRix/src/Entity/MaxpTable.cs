namespace selvoRix.Entity
{
    /// <summary>
    /// 分析表
    /// </summary>
    public class MaxpTable
    {
        public ushort numGlyphs { get; set; }
    }
}
