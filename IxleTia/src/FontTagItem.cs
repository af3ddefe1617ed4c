/*
 * Data entity for a font tag, used as a filter. A leaf tag carries the ids of fonts that have it
 * and an IsChecked flag. A group tag (IsGroup) holds child tags plus display settings, and
 * SubTagFilterType says how its checked children combine. CheckedFontTagFontIdList turns the
 * checked state into one font id list, or null when nothing is checked.
 * FontTagList.GetCheckedFontTagFontIdList uses that list to narrow a set of font ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontTagItem : BaseDataEntity
    {
        public FontTagItem() { }

        public FontTagItem(IDataReader dataReader)
            : base(dataReader)
        { }

        public string Name { get; set; }

        public string Alias { get; set; }

        public bool IsGroup { get; set; }

        public string SubNameTextImageStyle { get; set; }

        public string SubNameDisplayStyle { get; set; }

        public int SubNameRowSum { get; set; }

        public int SubNameWidth { get; set; }

        public int SubTagCountPerRow { get; set; }

        /// <summary>
        /// Only the exact, case-sensitive values "Or" and "And" change how checked children
        /// combine; see CheckedFontTagFontIdList.
        /// </summary>
        public string SubTagFilterType { get; set; }

        public string TagImageName { get; set; }

        public int GroupId { get; set; }

        public int Ordinal { get; set; }

        public bool IsChecked { get; set; }

        public List<int> FontIdList { get; set; }

        public FontTagList Children { get; set; }


        /// <summary>
        /// Excluded from JSON, since it is derived from checked state.
        /// </summary>
        [JsonIgnore]
        public List<int> CheckedFontTagFontIdList
        {
            get
            {
                // Stays null when nothing is checked, which tells callers that this tag applies no
                // filter.
                List<int> fontIdList = null;

                // Reads only direct children, and each child's own FontIdList; a child's own
                // Children are not consulted.
                if (IsGroup && Children != null)
                {
                    foreach (var fontTagItem in Children)
                    {
                        if (fontTagItem.IsChecked)
                        {
                            if (fontIdList == null)
                            {
                                // The first checked child's list is taken by reference, not
                                // copied. With a single checked child, changing the result changes
                                // that child's list.
                                fontIdList = fontTagItem.FontIdList;
                            }
                            else
                            {
                                // Example with checked children A {1,2,3} and B {2,4}: "Or" gives
                                // {1,2,3,4} and "And" gives {2}. Any other value keeps only A's
                                // list. Union and Intersect also drop duplicate ids.
                                switch (SubTagFilterType)
                                {
                                    case "Or":
                                        fontIdList = fontIdList.Union(fontTagItem.FontIdList).ToList();
                                        break;
                                    case "And":
                                        fontIdList = fontIdList.Intersect(fontTagItem.FontIdList).ToList();
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A leaf, or a group with null Children, yields its own FontIdList only when
                    // checked.
                    if (IsChecked)
                        fontIdList = FontIdList;
                }

                return fontIdList;
            }
        }

        public static FontTagItem GetEntityByJson(string json)
        {
            if (String.IsNullOrWhiteSpace(json))
            {
                // Blank text returns an error entity instead of attempting a parse.
                return new FontTagItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontTagItem>(json);
            }
            catch (Exception ex)
            {
                // Parse failures are returned as an error entity holding the exception's message.
                return new FontTagItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
