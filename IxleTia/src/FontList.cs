/*
 * Holds a font list that can nest: an item with IsGroup set stands for a group, and its member
 * fonts sit in its Children list. Every query and setter except SortByProductName and GetFontItem
 * recurses into Children. Those recursive methods treat a group as a container only, so results
 * and counts contain leaf fonts, not the group items themselves. The Get methods build new lists
 * that share the same FontItem objects, so flags changed on a result show up in this list. The Set
 * methods only ever turn IsActivated or IsFavorited on and never clear them, so a reset must
 * happen before they run.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using syneTia;

namespace IxleTia
{
    public class FontList : List<FontItem>
    {
        #region 排序

        /// <summary>
        /// Orders fonts by ProductName using the current culture with StringSort, so the resulting
        /// order depends on the thread's culture.
        /// </summary>
        private class ComparerFontItemProductName : IComparer<FontItem>
        {
            public int Compare(FontItem x, FontItem y)
            {
                return String.Compare(x.ProductName, y.ProductName, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CompareOptions.StringSort);
            }
        }

        /// <summary>
        /// Sorts only this level in place; group Children lists keep their own order.
        /// </summary>
        public void SortByProductName()
        {
            Sort(new ComparerFontItemProductName());
        }

        #endregion

        #region 属性

        /// <summary>
        /// Excluded from JSON; Json.NET writes a list subclass as a plain array anyway.
        /// </summary>
        [JsonIgnore]
        public int FontCount
        {
            // Counts leaf fonts only. For [leaf, group{leaf, leaf}] the result is 3, because the
            // group item itself adds nothing. A group with null or empty Children contributes 0.
            get
            {
                int count = 0;

                foreach (FontItem item in this)
                {
                    if (item.IsGroup)
                    {
                        if (item.Children != null && item.Children.Count > 0)
                        {
                            count += item.Children.FontCount;
                        }
                    }
                    else
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        [JsonIgnore]
        public int ActivatedFontCount
        {
            // Same walk as FontCount, but a leaf adds 1 only when IsActivated is set. Groups
            // contribute their children's activated count.
            get
            {
                int count = 0;

                foreach (FontItem item in this)
                {
                    if (item.IsGroup)
                    {
                        if (item.Children != null && item.Children.Count > 0)
                        {
                            count += item.Children.ActivatedFontCount;
                        }
                    }
                    else
                    {
                        if (item.IsActivated)
                        {
                            count++;
                        }
                    }
                }

                return count;
            }
        }

        #endregion

        #region Get Font List

        [JsonIgnore]
        public FontList ActivatedFontList
        {
            // Flattens activated leaves from all nesting levels into one new list. A group with
            // null Children adds nothing.
            get
            {
                var actList = new FontList();

                foreach (var item in this)
                {
                    if (item.IsGroup && item.Children != null)
                        actList.AddRange(item.Children.ActivatedFontList);
                    else if (!item.IsGroup && item.IsActivated)
                        actList.Add(item);
                }

                return actList;
            }
        }

        [JsonIgnore]
        public FontList FavoritedFontList
        {
            // Flattens favorited leaves the same way as ActivatedFontList.
            get
            {
                var favList = new FontList();

                foreach (var item in this)
                {
                    if (item.IsGroup && item.Children != null)
                        favList.AddRange(item.Children.FavoritedFontList);
                    else if (!item.IsGroup && item.IsFavorited)
                        favList.Add(item);
                }

                return favList;
            }
        }

        [JsonIgnore]
        public FontList AuthorizedFontList
        {
            // Collects authorized fonts, pulling them out of groups that have Children.
            get
            {
                var authedList = new FontList();

                foreach (var item in this)
                {
                    if (item.IsGroup && item.Children != null)
                        authedList.AddRange(item.Children.AuthorizedFontList);
                    else if (item.IsAuthed)
                        authedList.Add(item);
                }

                return authedList;
            }
        }

        public FontList CommercialFreeList
        {
            // A font counts here only when IsFree is set and FreeTag is blank. A free font that
            // carries any tag text is left out.
            get
            {
                var freeList = new FontList();

                foreach (var item in this)
                {
                    if (item.IsGroup && item.Children != null)
                        freeList.AddRange(item.Children.CommercialFreeList);
                    else if (item.IsFree && String.IsNullOrWhiteSpace(item.FreeTag))
                        freeList.Add(item);
                }

                return freeList;
            }
        }

        public FontList MemberFontList
        {
            // Collects member fonts, flattening groups that have Children.
            get
            {
                var memberFontList = new FontList();

                foreach (var item in this)
                {
                    if (item.IsGroup && item.Children != null)
                        memberFontList.AddRange(item.Children.MemberFontList);
                    else if (item.IsMemberFont)
                        memberFontList.Add(item);
                }

                return memberFontList;
            }
        }

        /// <summary>
        /// Fuzzy mode is a case-insensitive substring test on ProductName; for example "sans"
        /// matches "Noto SANS". Exact mode is a case-sensitive ordinal equality test. fontName must
        /// be non-null in fuzzy mode, since ToUpper is called on it.
        /// </summary>
        public FontList GetFontListByName(string fontName, bool fuzzy)
        {
            var fontList = new FontList();

            foreach (var item in this)
            {
                if (item.IsGroup)
                {
                    if (item.Children != null)
                        fontList.AddRange(item.Children.GetFontListByName(fontName, fuzzy));
                }
                else if (fuzzy)
                {
                    if (!String.IsNullOrWhiteSpace(item.ProductName) && item.ProductName.ToUpper().Contains(fontName.ToUpper()))
                        fontList.Add(item);
                }
                else
                {
                    if (item.ProductName == fontName)
                        fontList.Add(item);
                }
            }

            return fontList;
        }

        /// <summary>
        /// Matches a key against ProductName, ProductSetName and ProductFileName; any one match
        /// adds the font.
        /// </summary>
        public FontList GetFontListByKey(string key, bool fuzzy)
        {
            var fontList = new FontList();

            foreach (var item in this)
            {
                if (item.IsGroup)
                {
                    if (item.Children != null)
                        fontList.AddRange(item.Children.GetFontListByKey(key, fuzzy));
                }
                else
                {
                    if (fuzzy)
                    {
                        // Fuzzy: case-insensitive substring in any of the three names. Blank names
                        // are skipped, so they never match.
                        if ((!String.IsNullOrWhiteSpace(item.ProductName) && item.ProductName.ToUpper().Contains(key.ToUpper()) ||
                            !String.IsNullOrWhiteSpace(item.ProductSetName) && item.ProductSetName.ToUpper().Contains(key.ToUpper()) ||
                            !String.IsNullOrWhiteSpace(item.ProductFileName) && item.ProductFileName.ToUpper().Contains(key.ToUpper())))
                            fontList.Add(item);
                    }
                    else
                    {
                        // Exact mode still ignores case: both sides are uppercased before an
                        // ordinal comparison, so "abc" matches a set name "ABC".
                        if ((!String.IsNullOrWhiteSpace(item.ProductName) && String.Equals(item.ProductName.ToUpper(), key.ToUpper(), StringComparison.Ordinal)) ||
                            (!String.IsNullOrWhiteSpace(item.ProductSetName) && String.Equals(item.ProductSetName.ToUpper(), key.ToUpper(), StringComparison.Ordinal)) ||
                            (!String.IsNullOrWhiteSpace(item.ProductFileName) && String.Equals(item.ProductFileName.ToUpper(), key.ToUpper(), StringComparison.Ordinal)))
                            fontList.Add(item);
                    }
                }

            }

            return fontList;
        }

        /// <summary>
        /// fontIdList must not be null. Each leaf is tested with a linear Contains, so cost grows
        /// with both lists.
        /// </summary>
        public FontList GetFontListByIdList(List<int> fontIdList)
        {
            var fontList = new FontList();

            foreach (var item in this)
            {
                if (item.IsGroup)
                {
                    if (item.Children != null)
                        fontList.AddRange(item.Children.GetFontListByIdList(fontIdList));
                }
                else
                {
                    if (fontIdList.Contains(item.Id))
                        fontList.Add(item);
                }
            }

            return fontList;
        }

        /// <summary>
        /// Searches depth first in list order and returns the first leaf with this Id, or null.
        /// Group items are never returned themselves.
        /// </summary>
        public FontItem GetFontItemById(int fontId)
        {
            foreach (var item in this)
            {
                if (item.IsGroup)
                {
                    var groupItem = item.Children?.GetFontItemById(fontId);

                    if (groupItem != null)
                        return groupItem;
                }
                else
                {
                    if (item.Id == fontId)
                        return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks only at this level and does not descend into groups. Id, ProductName and IsPrivate
        /// must all match.
        /// </summary>
        public FontItem GetFontItem(int id, string productName, bool isPrivate)
        {
            return this.FirstOrDefault(fontItem => fontItem.Id == id && fontItem.ProductName == productName && fontItem.IsPrivate == isPrivate);
        }

        /// <summary>
        /// 获取字体标记列表匹配的字体列表
        /// </summary>
        /// <param name="fontTagList"></param>
        public FontList GetFontListByFontTagList(FontTagList fontTagList)
        {
            var fontList = new FontList();

            foreach (var item in this)
            {
                if (item.IsGroup)
                {
                    if (item.Children != null)
                        fontList.AddRange(item.Children.GetFontListByFontTagList(fontTagList));
                }
                else
                {
                    if (fontTagList.All(fontTagItem => item.FontTagIdList.Contains(fontTagItem.Id)))
                        fontList.Add(item);
                }
            }

            return fontList;
        }

        #endregion

        #region Set Font List

        /// <summary>
        /// 设置列表中的激活字体
        /// </summary>
        /// <param name="activatedFontList">系统已激活的字体列表</param>
        public void SetActivated(FontList activatedFontList)
        {
            // Does nothing when either list is empty or the input is null. Flags already set are
            // left as they are.
            if (Count == 0 || activatedFontList == null || activatedFontList.Count == 0)
                return;

            foreach (var item in this)
            {
                if (item.IsGroup)
                {
                    item.Children?.SetActivated(activatedFontList);
                }
                else
                {
                    foreach (var actItem in activatedFontList)
                    {
                        // Fonts with a positive Id are matched by Id and IsPrivate together. Fonts
                        // with Id 0 or less fall back to ProductName. So an activated private font
                        // with Id 5 does not mark the public font with Id 5.
                        if (item.Id > 0)
                        {
                            if (item.Id == actItem.Id && item.IsPrivate == actItem.IsPrivate)
                            {
                                // Stops scanning once a match is found; each leaf needs only one
                                // match.
                                item.IsActivated = true;
                                break;
                            }
                        }
                        else
                        {
                            if (actItem.ProductName == item.ProductName)
                            {
                                item.IsActivated = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like SetActivated, but always matches by ProductName alone and ignores Id and the
        /// private flag.
        /// </summary>
        public void SetActivatedFontList(FontList activatedFontList)
        {
            if (Count == 0 || activatedFontList == null || activatedFontList.Count == 0)
                return;

            foreach (var item in this)
            {
                if (item.IsGroup)
                {
                    item.Children?.SetActivatedFontList(activatedFontList);
                }
                else
                {
                    foreach (var actItem in activatedFontList)
                    {
                        if (actItem.ProductName == item.ProductName)
                        {
                            item.IsActivated = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置列表中的保存字体
        /// </summary>
        /// <param name="favoritedFontList">系统保存的字体列表</param>
        public void SetFavorited(FontList favoritedFontList)
        {
            // Returns early on empty or null input, and never clears an existing IsFavorited.
            if (Count == 0 || favoritedFontList == null || favoritedFontList.Count == 0)
                return;

            foreach (var item in this)
            {
                if (item.IsGroup)
                {
                    item.Children?.SetFavorited(favoritedFontList);
                }
                else
                {
                    foreach (var favItem in favoritedFontList)
                    {
                        // Uses the same matching rule as SetActivated: Id plus IsPrivate when the
                        // Id is positive, otherwise the ProductName.
                        if (item.Id > 0)
                        {
                            if (item.Id == favItem.Id && item.IsPrivate == favItem.IsPrivate)
                            {
                                item.IsFavorited = true;
                                break;
                            }
                        }
                        else
                        {
                            if (favItem.ProductName == item.ProductName)
                            {
                                item.IsFavorited = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks favorites by ProductName only. Fonts in different sets that share a name are all
        /// marked.
        /// </summary>
        public void SetFavoritedFontList(FontList favoritedFontList)
        {
            if (Count == 0 || favoritedFontList == null || favoritedFontList.Count == 0)
                return;

            foreach (var item in this)
            {
                if (item.IsGroup)
                {
                    item.Children?.SetFavoritedFontList(favoritedFontList);
                }
                else
                {
                    foreach (var favItem in favoritedFontList)
                    {
                        if (favItem.ProductName == item.ProductName)
                        {
                            item.IsFavorited = true;
                            break;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
