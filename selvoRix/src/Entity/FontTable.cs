/*
 * Gathers the parsed tables of one font file, one property per table type. Each property stays
 * null until something assigns it.
 */
namespace selvoRix.Entity
{
    /// <summary>
    /// 字体表集合
    /// </summary>
    public class FontTable
    {
        public CmapTable CmapTable { get; set; }

        public GlyfTable GlyfTable { get; set; }

        public HeadTable HeadTable { get; set; }

        public HheaTable HheaTable { get; set; }

        public LocaTable LocaTable { get; set; }

        public MaxpTable MaxpTable { get; set; }

        public NameTable NameTable { get; set; }

        public Os2Table Os2Table { get; set; }

        public PostTable PostTable { get; set; }
    }
}
