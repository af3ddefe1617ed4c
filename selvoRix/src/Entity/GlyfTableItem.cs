/*
 * One glyph's outline record: its bounding-box header and its contour data.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 符号项
    /// </summary>
    public class GlyfTableItem
    {
        public GlyfTableItemHead GlyfTableItemHead { get; set; }

        public GlyfTableItemBody GlyfTableItemBody { get; set; }
    }
}
