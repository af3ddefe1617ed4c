/*
 * Describes a font-case tag that is either a group (IsGroup) or a member of one through GroupId,
 * sorted by Ordinal and linked to case ids in FontCaseIds. Children nests a FontCaseTagList, so
 * the type itself allows any depth, although its comment describes a group holding second-level
 * tags. There is no JSON helper here; items come from the default constructor or from a data
 * reader passed to BaseDataEntity.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;


namespace IxleTia
{
    /// <summary>
    /// Unlike the sibling item types, it has no GetEntityByJson, so parsing it from JSON is left to
    /// the caller.
    /// </summary>
    public class FontCaseTagItem : BaseDataEntity
    {
        public FontCaseTagItem()
        {

        }

        public FontCaseTagItem(IDataReader dataReader)
            : base(dataReader)
        {
        }

        public string Name { get; set; }
        /// <summary>
        /// 是否是主分类(大分类)
        /// </summary>
        public bool IsGroup { get; set; }
        /// <summary>
        /// 主分类id
        /// </summary>
        public int GroupId { get; set; }
        /// <summary>
        /// 排序属性
        /// </summary>
        public int Ordinal { get; set; }
        /// <summary>
        /// 根据标签id获取对应的所有的字体案例
        /// </summary>
        public List<int> FontCaseIds { get; set; }
        /// <summary>
        /// 一级标签下的所有二级分类
        /// </summary>
        public FontCaseTagList Children { get; set; }
    }

    /// <summary>
    /// Also the type of Children, which is how one tag holds its sub-tags.
    /// </summary>
    public class FontCaseTagList : List<FontCaseTagItem>
    {
        public FontCaseTagList()
        {

        }

    }
}
