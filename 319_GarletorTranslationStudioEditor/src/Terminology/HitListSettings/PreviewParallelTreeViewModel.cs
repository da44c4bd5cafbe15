/*
 * Builds the parallel-layout preview tree, in which every source term appears once per termbase at
 * the top level, with the termbase title shown beside it as extra text rather than as a parent
 * node.
 */
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
    internal class PreviewParallelTreeViewModel : PreviewHitListViewModel
    {
        internal override string TreeName => "TreeParallel";

        public PreviewParallelTreeViewModel(HitListSettingsViewModel hitListSettingsViewModel) : base(hitListSettingsViewModel)
        {
        }


        /// <summary>
        /// The top level stays flat: with 2 term labels and 3 termbase labels, 6 source-term nodes
        /// are added, each with its own fields and target children.
        /// </summary>
        protected override void BuildTreeNodes()
        {
            foreach (var sourceLabel in TermLabels)
            {
                foreach (var termbaseLabel in TermbaseLabels)
                {
                    // The flags come from the parent settings view model, and a fixed sample
                    // language label stands in for real data.
                    var title = CreateTermbaseLabel(_parentViewModel.ShowTermbase, _parentViewModel.ShowLanguage, termbaseLabel, "Language (Country)", false);
                    var parentNode = AppendNode(_tree.Nodes, sourceLabel, PreviewNodeType.SourceTerm, _hitListResourceProvider.Source);
                    // The title uses the termbase font and color, not the source styling of the
                    // node.
                    _tree.AddAdditionalText(parentNode, title, _hitListResourceProvider.Termbase.Font, _hitListResourceProvider.Termbase.Color);
                    AppendSourceFields(parentNode);
                    AppendTargetNodes(parentNode);
                }
            }
        }
    }
}
