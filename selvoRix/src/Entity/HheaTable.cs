/*
 * Line metrics from the hhea table, in font units.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 水平表头
    /// </summary>
    public class HheaTable
    {
        public short ascender { get; set; }

        public short descender { get; set; }

        public short lineGap { get; set; }
    }
}
