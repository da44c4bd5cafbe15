using System.Collections.ObjectModel;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Interfaces;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Settings;
using Garletor.TranslationStudio.Terminology.HitList;

namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Helpers
{
    /// <summary>
    /// Helper class for tree navigation operations on hit list nodes.
    /// </summary>
    public class HitListTreeHelper : IHitListTreeHelper
    {
        /// <summary>
        /// Navigates up the tree to find the term node (first node with type Source).
        /// </summary>
        public HitListTreeNode GetTermNode(HitListTreeNode node)
        {
            if (node == null)
            {
                return null;
            }

            // Stops at the root when no Source ancestor exists, so the result may be a node of
            // another type rather than null.
            while (node.Type != HitListNodeType.Source && node.Parent != null)
            {
                node = node.Parent;
            }

            return node;
        }

        /// <summary>
        /// Finds a node containing the specified term hit.
        /// </summary>
        public HitListTreeNode FindNode(ObservableCollection<HitListTreeNode> nodes, TermHit termHit)
        {
            foreach (var node in nodes)
            {
                // Only Target nodes are matched; a Source node holding the same hit is skipped and
                // its subtree searched instead.
                if (node.Type == HitListNodeType.Target && Equals(node.Hit, termHit))
                {
                    return node;
                }

                if (FindNode(node.Children, termHit) is HitListTreeNode result)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the first node containing a term hit (leaf node).
        /// </summary>
        public HitListTreeNode FindFirstTermNode(ObservableCollection<HitListTreeNode> nodes)
        {
            foreach (var node in nodes)
            {
                if (node.Hit != null)
                {
                    return node;
                }

                if (node.Children.Count > 0 && FindFirstTermNode(node.Children) is HitListTreeNode result)
                {
                    return result;
                }
            }

            // When no node in this list or below carries a hit, the first node is returned as a
            // fallback, so the result is null only for an empty list.
            return nodes.Count > 0 ? nodes[0] : null;
        }

        /// <summary>
        /// Recursively expands all nodes in the tree.
        /// </summary>
        public void ExpandAll(ObservableCollection<HitListTreeNode> nodes)
        {
            foreach (var node in nodes)
            {
                node.IsExpanded = true;
                if (node.Children.Count > 0)
                {
                    ExpandAll(node.Children);
                }
            }
        }
    }
}
