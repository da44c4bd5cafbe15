/*
 * Builds the sequential-layout preview tree, grouping every source term under one parent node per
 * termbase, and adds a StringBuilder helper that appends text only when a condition holds.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
    internal class PreviewSequentialTreeViewModel : PreviewHitListViewModel
    {
        internal override string TreeName => "TreeSequential";

        public PreviewSequentialTreeViewModel(HitListSettingsViewModel hitListSettingsViewModel) : base(hitListSettingsViewModel)
        {
        }

        /// <summary>
        /// With 3 termbase labels and 2 term labels, the tree gets 3 top-level termbase nodes, each
        /// holding 2 source-term nodes with their fields and targets.
        /// </summary>
        protected override void BuildTreeNodes()
        {
            foreach (var termbaseLabel in TermbaseLabels)
            {
                // The last argument is true here, while the parallel layout passes false.
                var title = CreateTermbaseLabel(_parentViewModel.ShowTermbase, _parentViewModel.ShowLanguage, termbaseLabel, "Language (Country)", true);

                var parentNode = AppendNode(_tree.Nodes, title, PreviewNodeType.Termbase, _hitListResourceProvider.Termbase);
                foreach (var sourceLabel in TermLabels)
                {
                    var sourceNode = AppendNode(parentNode.Nodes, sourceLabel, PreviewNodeType.SourceTerm, _hitListResourceProvider.Source);
                    AppendSourceFields(sourceNode);
                    AppendTargetNodes(sourceNode);
                }
            }
        }
    }

    public static class StringBuilderExtension
    {
        /// <summary>
        /// The condition delegate is called once per call, and the same builder comes back whether
        /// or not text was added, so calls can be chained.
        /// </summary>
        public static StringBuilder AppendIf(this StringBuilder self, Func<bool> condition, string toAppend)
        {
            return condition()
                ? self.Append(toAppend)
                : self;
        }
    }
}
