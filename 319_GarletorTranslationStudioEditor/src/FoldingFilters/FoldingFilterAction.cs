/*
 * Ribbon action that makes its drop-down filter the provider's selected filter and then applies
 * it.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters
{
    internal class FoldingFilterAction : AbstractDynamicAction
    {
        private readonly IFoldingFilterDropDownElement _filter;
        private readonly IFoldingFilterProvider _foldingFilterProvider;

        public FoldingFilterAction(IFoldingFilterDropDownElement filter, IFoldingFilterProvider foldingFilterProvider) : base(filter.Id, filter.Name)
        {
            _filter = filter;
            _foldingFilterProvider = foldingFilterProvider;
        }

        public override void Execute()
        {
            // The selection is set first so that ApplyCurrentFilter works on this filter rather
            // than the previous one.
            _foldingFilterProvider.SelectedFilter = _filter;
            _foldingFilterProvider.ApplyCurrentFilter();
        }
    }
}
