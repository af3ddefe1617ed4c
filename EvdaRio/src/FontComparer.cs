using System;
using System.Collections.Generic;
using System.Globalization;
using IxleTia;

namespace EvdaRio
{
    class FontComparer
    {
    }

    /// <summary> 比较两个字体 </summary>
    public class FontOrdinalComparer : IComparer<FontItem>
    {
        /// <summary> 比较两个字体 </summary>
        /// <param name="x">Font</param>
        /// <param name="y">Font</param>
        /// <returns>0:相同 1:X比Y大 -1:X比Y小</returns>
        public int Compare(FontItem x, FontItem y)
        {
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return 0;
            }

            if (x.Ordinal > y.Ordinal)
            {
                return 1;
            }

            if (x.Ordinal < y.Ordinal)
            {
                return -1;
            }

            return 0;
        }
    }

    /// <summary> 比较两个字体 </summary>
    public class FontNameComparer : IComparer<FontItem>
    {
        /// <summary> 比较两个字体 </summary>
        /// <param name="x">Font</param>
        /// <param name="y">Font</param>
        /// <returns>0:相同 1:X比Y大 -1:X比Y小</returns>
        public int Compare(FontItem x, FontItem y)
        {
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return 0;
            }

            return string.Compare(x.ProductName.Trim(), y.ProductName.Trim(), CultureInfo.CurrentCulture,
                                  CompareOptions.StringSort);
        }
    }

    /// <summary> 比较两个字体 </summary>
    public class FontHotComparer : IComparer<FontItem>
    {
        /// <summary> 比较两个字体 </summary>
        /// <param name="x">Font</param>
        /// <param name="y">Font</param>
        /// <returns>0:相同 1:X比Y大 -1:X比Y小</returns>
        public int Compare(FontItem x, FontItem y)
        {
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return 0;
            }

            if (x.ApplyHot < y.ApplyHot)
            {
                return 1;
            }

            if (x.ApplyHot > y.ApplyHot)
            {
                return -1;
            }

            return 0;
        }
    }

    /// <summary> 比较两个字体 </summary>
    public class FontRecentLaunchComparer : IComparer<FontItem>
    {
        /// <summary> 比较两个字体 </summary>
        /// <param name="x">Font</param>
        /// <param name="y">Font</param>
        /// <returns>0:相同</returns>
        public int Compare(FontItem x, FontItem y)
        {
            return 0;
        }
    }

    /// <summary> 比较两个字体 </summary>
    public class FontUserOrdinalComparer : IComparer<FontItem>
    {
        /// <summary> 比较两个字体 </summary>
        /// <param name="x">Font</param>
        /// <param name="y">Font</param>
        /// <returns>0:相同 1:X比Y大 -1:X比Y小</returns>
        public int Compare(FontItem x, FontItem y)
        {
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return 0;
            }

            if (x.UserOrdinal > y.UserOrdinal)
            {
                return 1;
            }

            if (x.UserOrdinal < y.UserOrdinal)
            {
                return -1;
            }

            return 0;
        }
    }

    /// <summary> 比较两个字体 </summary>
    public class FontAppendOrdinalComparer : IComparer<FontItem>
    {
        /// <summary> 比较两个字体 </summary>
        /// <param name="x">Font</param>
        /// <param name="y">Font</param>
        /// <returns>0:相同 1:X比Y大 -1:X比Y小</returns>
        public int Compare(FontItem x, FontItem y)
        {
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return 0;
            }

            if (x.AppendOrdinal > y.AppendOrdinal)
            {
                return 1;
            }

            if (x.AppendOrdinal < y.AppendOrdinal)
            {
                return -1;
            }

            return 0;
        }
    }
}
