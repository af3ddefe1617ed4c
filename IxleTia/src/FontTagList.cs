/*
 * Holds a tag tree of leaf tags and group tags (IsGroup) with Children, and applies checked-state
 * filtering over it. Most members walk group Children recursively; GetCheckedFontTagFontIdList
 * instead relies on each group's CheckedFontTagFontIdList, which reads only direct children.
 * Lookups search depth first and return the first match. SetFontTagItemCheck changes only leaf
 * tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontTagList : List<FontTagItem>
    {
        #region GetItem

        /// <summary>
        /// Flattens all checked leaf tags from every nesting level into a new list; group tags are
        /// never included.
        /// </summary>
        public FontTagList CheckedFontTagList
        {
            get
            {
                var fontTagList = new FontTagList();

                foreach (var item in this)
                {
                    if (item.IsGroup)
                    {
                        if (item.Children != null)
                            fontTagList.AddRange(item.Children.CheckedFontTagList);
                    }
                    else
                    {
                        if (item.IsChecked)
                            fontTagList.Add(item);
                    }
                }

                return fontTagList;
            }
        }

        /// <summary>
        /// Narrows fontIdList by intersecting it with each top-level tag's checked ids; tags with
        /// nothing checked do not filter. Example: input {1,2,3,4,5}, an "And" group giving {2,4}
        /// and a checked leaf {4,5} give {4}. When nothing is checked, the same input list object
        /// is returned.
        /// </summary>
        public List<int> GetCheckedFontTagFontIdList(List<int> fontIdList)
        {
            foreach (FontTagItem fontTagItem in this)
            {
                if (fontTagItem.IsGroup)
                {
                    var checkedFontTagFontIdList = fontTagItem.CheckedFontTagFontIdList;

                    // A null result means the group has no checked child, so it is skipped rather
                    // than emptying the list.
                    if (checkedFontTagFontIdList != null)
                        fontIdList = fontIdList.Intersect(checkedFontTagFontIdList).ToList();
                }
                else
                {
                    // A checked leaf with an empty or null id list is skipped instead of removing
                    // every id.
                    if (fontTagItem.IsChecked && fontTagItem.FontIdList != null && fontTagItem.FontIdList.Count > 0)
                        fontIdList = fontIdList.Intersect(fontTagItem.FontIdList).ToList();
                }
            }

            return fontIdList;
        }

        /// <summary>
        /// Returns the FontIdList of the first leaf named exactly name, searching depth first, or
        /// null if none matches.
        /// </summary>
        public List<int> GetFontIdListByFontTag(string name)
        {
            foreach (var fontTagItem in this)
            {
                if (fontTagItem.IsGroup)
                {
                    var fontIdList = fontTagItem.Children?.GetFontIdListByFontTag(name);

                    if (fontIdList != null)
                        return fontIdList;
                }
                else
                {
                    if (fontTagItem.Name == name)
                        return fontTagItem.FontIdList;
                }
            }

            return null;
        }

        /// <summary>
        /// Fuzzy mode is a case-sensitive substring test on Name, so every leaf reached needs a
        /// non-null Name. Exact mode uses ordinary string equality.
        /// </summary>
        public FontTagItem GetFontTagItemByName(string name, bool fuzzy)
        {
            foreach (FontTagItem item in this)
            {
                if (item.IsGroup)
                {
                    var fontTagItem = item.Children?.GetFontTagItemByName(name, fuzzy);

                    if (fontTagItem != null)
                        return fontTagItem;
                }
                else
                {
                    if (fuzzy)
                    {
                        if (item.Name.Contains(name))
                            return item;
                    }
                    else
                    {
                        if (item.Name == name)
                            return item;
                    }
                }
            }

            return null;
        }

        #endregion

        #region SetItem

        /// <summary>
        /// Sets IsChecked on every leaf at all levels; group items keep their own IsChecked.
        /// </summary>
        public void SetFontTagItemCheck(bool check)
        {
            foreach (var fontTagItem in this)
            {
                if (fontTagItem.IsGroup)
                {
                    if (fontTagItem.Children != null)
                        fontTagItem.Children.SetFontTagItemCheck(check);
                }
                else
                {
                    fontTagItem.IsChecked = check;
                }
            }
        }

        #endregion
    }
}
