/*
 * Maps font items to WinForms tree nodes and back, with each node's Tag holding the item it shows.
 * The GetTreeNode overloads recurse through a group item's Children to build a subtree.
 * GetFontItem walks a node tree and rewrites each group's Children to match the nodes' current
 * order. FontSetItem nodes are single, childless nodes mapped by Tag alone.
 */
using System;
using System.Windows.Forms;
using IxleTia;

namespace EvdaRio
{
    public class FontItemTreeNodeConverter
    {
        public static TreeNode GetTreeNode(FontItem fontItem)
        {
            if (fontItem == null)
            {
                throw new ArgumentNullException("fontItem");
            }

            // A group shows its GroupTag unless that is blank, then its ProductSetName; a
            // non-group shows its ProductName.
            var treeNode = new TreeNode
                               {
                                   Tag = fontItem,
                                   Text = fontItem.IsGroup
                                              ? string.IsNullOrWhiteSpace(fontItem.GroupTag)? fontItem.ProductSetName: fontItem.GroupTag
                                              : fontItem.ProductName
                               };

            // Only group items with a non-empty Children list get child nodes; a non-group's
            // Children are ignored.
            if (fontItem.IsGroup && fontItem.Children != null && fontItem.Children.Count > 0)
            {
                foreach (FontItem item in fontItem.Children)
                {
                    TreeNode childTreeNode = GetTreeNode(item);
                    treeNode.Nodes.Add(childTreeNode);
                }
            }

            return treeNode;
        }

        public static TreeNode GetTreeNode(FontItem fontItem, bool showFormatVersion)
        {
            if (fontItem == null)
            {
                throw new ArgumentNullException("fontItem");
            }

            var treeNode = new TreeNode
            {
                Tag = fontItem,
                Text = fontItem.IsGroup
                           ? string.IsNullOrWhiteSpace(fontItem.GroupTag) ? fontItem.ProductSetName : fontItem.GroupTag
                           : showFormatVersion ? string.Format("{0}({1}, {2})", fontItem.ProductName, fontItem.Format, fontItem.Version) : fontItem.ProductName
            };

            if (fontItem.IsGroup && fontItem.Children != null && fontItem.Children.Count > 0)
            {
                foreach (FontItem item in fontItem.Children)
                {
                    TreeNode childTreeNode = GetTreeNode(item, showFormatVersion);
                    treeNode.Nodes.Add(childTreeNode);
                }
            }

            return treeNode;
        }

        public static FontItem GetFontItem(TreeNode treeNode)
        {
            // The exact type test rejects subclasses of FontItem as well as a null node or Tag.
            if (treeNode == null || treeNode.Tag == null || treeNode.Tag.GetType() != typeof (FontItem))
            {
                return null;
            }

            var fontItem = (FontItem) treeNode.Tag;

            // Children are reset only when the node has direct child nodes. A leaf node leaves the
            // item's existing Children untouched.
            if (treeNode.GetNodeCount(false) > 0)
            {
                if (fontItem.Children == null)
                {
                    fontItem.Children = new FontList();
                }
                else
                {
                    fontItem.Children.Clear();
                }
            }

            // Runs zero times for a leaf, so Add is never reached with null Children. A child
            // whose Tag is not a FontItem adds a null entry.
            foreach (TreeNode childTreeNode in treeNode.Nodes)
            {
                FontItem childFontItem = GetFontItem(childTreeNode);
                fontItem.Children.Add(childFontItem);
            }
            return fontItem;
        }

        public static TreeNode GetTreeNode(FontSetItem fontSetItem)
        {
            if (fontSetItem == null)
            {
                throw new ArgumentNullException("fontSetItem");
            }

            var treeNode = new TreeNode
                               {
                                   Tag = fontSetItem,
                                   Text = fontSetItem.Name
                               };

            return treeNode;
        }

        public static FontSetItem GetFontSetItem(TreeNode treeNode)
        {
            // Same exact-type rule as GetFontItem: any other Tag type yields null.
            if (treeNode == null || treeNode.Tag == null || treeNode.Tag.GetType() != typeof(FontSetItem))
            {
                return null;
            }

            return (FontSetItem)treeNode.Tag;
        }
    }
}
