using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Actions
{
	/// <summary>
	/// Clears the display filter: the default filter (every segment) without a search expression, applied to the active
	/// document's view; enabled while a document view is active.
	/// </summary>
	internal class ClearFiltersAction : AbstractAction
	{
		private readonly IFoldingFilterProvider _foldingFilterProvider;
		private readonly IActiveDocumentViewCondition _condition;

		public ClearFiltersAction(IFoldingFilterProvider foldingFilterProvider, IActiveDocumentViewCondition condition)
		{
			_foldingFilterProvider = foldingFilterProvider;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();
			_condition.ValueChanged += condition => Enabled = _condition.Value;
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			_foldingFilterProvider.SelectedFilter = _foldingFilterProvider.DefaultFilter;
			_foldingFilterProvider.RegularExpression = string.Empty;
			_foldingFilterProvider.ApplyCurrentFilter();
		}
	}
}
