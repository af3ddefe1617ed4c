using System.Collections.Generic;

namespace selvoRix.Entity
{
    /// <summary>
    /// 符号表
    /// </summary>
    public class GlyfTable : List<GlyfTableItem>
    {
    }
}
