/*
 * Turns a flat list of term hits into hit-list tree nodes in one of two layouts. BuildHierarchical
 * nests each source term under a header per termbase, creating the header the first time that
 * termbase name is seen, then reorders the top level to follow the given termbase list.
 * BuildParallel adds each source term at the top level with a termbase and language label. In both
 * layouts, each source node is placed in the tree first, then the field builder and the
 * translation builder attach its children. All three helpers share one settings object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Interfaces;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Settings;
using Garletor.TranslationStudio.Terminology.HitList;

namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Helpers
{
    /// <summary>
    /// Builds hit list tree nodes from term hits, organizing them by termbase or in parallel.
    /// Coordinates HitListNodeFactory, FieldNodeBuilder, and TranslationNodeBuilder.
    /// </summary>
    public class HitListTreeBuilder
    {
        private readonly IHitListSettings _settings;
        private readonly HitListNodeFactory _nodeFactory;
        private readonly FieldNodeBuilder _fieldBuilder;
        private readonly TranslationNodeBuilder _translationBuilder;

        public HitListTreeBuilder(
            IHitListSettings settings,
            IFieldHandler fieldHandler,
            List<VisibleProviderFields> visibleFieldsByProvider,
            bool isRightToLeft,
            string targetLanguage,
            List<string> alternativeTargetLanguages)
        {
            _settings = settings;
            _nodeFactory = new HitListNodeFactory(settings, isRightToLeft);
            _fieldBuilder = new FieldNodeBuilder(settings, visibleFieldsByProvider, fieldHandler);
            // The translation builder gets the same field builder, so fields on translation nodes
            // follow the same per-provider visibility list as fields on source terms.
            _translationBuilder = new TranslationNodeBuilder(settings, _fieldBuilder, targetLanguage, alternativeTargetLanguages);
        }

        /// <summary>
        /// Builds hits grouped by termbase with expandable termbase headers.
        /// </summary>
        public void BuildHierarchical(
            List<TermHit> hits,
            ObservableCollection<HitListTreeNode> treeNodes,
            IList<ITerminologyProvider> termbases)
        {
            // The grouping dictionary is local to this call. treeNodes is appended to, not
            // cleared, so any nodes already in it stay and take part in the sort below.
            var termbaseGroups = new Dictionary<string, HitListTreeNode>();

            foreach (var hit in hits)
            {
                var termbaseNode = GetOrCreateTermbaseNode(hit, termbaseGroups, treeNodes);
                var sourceNode = _nodeFactory.CreateSourceNode(hit);
                termbaseNode.Children.Add(sourceNode);

                _fieldBuilder.AddTermFields(sourceNode, hit);
                _translationBuilder.AddTranslations(sourceNode, hit);
            }

            // Sorting happens once, after all hits have been placed.
            SortByTermbasePriority(treeNodes, termbases);
        }

        /// <summary>
        /// Builds hits in parallel mode with termbase labels on each node.
        /// </summary>
        public void BuildParallel(List<TermHit> hits, ObservableCollection<HitListTreeNode> treeNodes)
        {
            foreach (var hit in hits)
            {
                var sourceNode = _nodeFactory.CreateSourceNodeWithLabel(hit);
                treeNodes.Add(sourceNode);

                _fieldBuilder.AddTermFields(sourceNode, hit);
                _translationBuilder.AddTranslations(sourceNode, hit);
            }
        }

        private HitListTreeNode GetOrCreateTermbaseNode(
            TermHit hit,
            Dictionary<string, HitListTreeNode> termbaseGroups,
            ObservableCollection<HitListTreeNode> treeNodes)
        {
            // Grouping is by hit.Termbase.Name, but the header text comes from TermbaseName. Two
            // termbases that share a Name therefore share one header.
            if (termbaseGroups.ContainsKey(hit.Termbase.Name))
            {
                return termbaseGroups[hit.Termbase.Name];
            }

            var node = _nodeFactory.CreateTermbaseNode(hit);
            treeNodes.Add(node);
            termbaseGroups[hit.Termbase.Name] = node;
            return node;
        }

        private void SortByTermbasePriority(ObservableCollection<HitListTreeNode> treeNodes, IList<ITerminologyProvider> termbases)
        {
            // With fewer than two top-level nodes, or no termbase list, the existing order is
            // kept.
            if (treeNodes.Count < 2 || termbases == null)
            {
                return;
            }

            // Get termbase nodes in the order of the termbases
            var sortedTermbases = treeNodes
                .OrderBy(n =>
                {
                    // The header text, with its leading spaces trimmed, is matched by prefix
                    // against each termbase name, and the longest matching name wins. For example,
                    // with "Med" and "Medical", the header "Medical, English" maps to "Medical".
                    // Unmatched nodes get int.MaxValue and sort last. OrderBy is stable, so ties
                    // keep their insertion order.
                    var tb = termbases
                        .Where(t => n.Text.Trim().StartsWith(t.Name))
                        .OrderByDescending(t => t.Name.Length)
                        .FirstOrDefault();
                    return tb == null ? int.MaxValue : termbases.IndexOf(tb);
                })
                .ToList();

            // Clear and re-add in sorted order
            treeNodes.Clear();
            // ObservableCollection has no in-place sort, so the collection is cleared and refilled
            // in the sorted order.
            foreach (var node in sortedTermbases)
            {
                treeNodes.Add(node);
            }
        }
    }
}
