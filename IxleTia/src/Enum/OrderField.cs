/*
 * Defines three numbered sort choices; NONE is 0, the value an unset OrderField field or property
 * holds.
 */
namespace IxleTia.Enum
{
    /// <summary>
    /// 排序字段
    /// </summary>
    public enum OrderField
    {
        NONE = 0,
        APPLY_COUNT = 1,
        ABC_ORDER = 2
    }
}
