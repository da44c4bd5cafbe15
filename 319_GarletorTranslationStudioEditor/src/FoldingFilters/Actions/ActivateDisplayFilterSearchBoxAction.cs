/*
 * An editor command that, when run, asks the translatable document editor to put the focus in its
 * display filter search box, and follows the active document condition so it is enabled only while
 * that condition holds.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Actions
{
	/// <summary>
	/// Puts the keyboard focus in the display filter's search box; enabled while a document is active.
	/// </summary>
	internal class ActivateDisplayFilterSearchBoxAction : AbstractAction
	{
		private readonly ITranslatableDocumentEditor _translatableDocumentEditor;
		private readonly IActiveDocumentCondition _condition;

		public ActivateDisplayFilterSearchBoxAction(ITranslatableDocumentEditor translatableDocumentEditor, IActiveDocumentCondition condition)
		{
			_translatableDocumentEditor = translatableDocumentEditor;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();
			// The handler ignores its argument and rereads the condition; Enabled is also set from
			// the current value right away, because subscribing alone would leave it unset until
			// the first change.
			_condition.ValueChanged += condition => Enabled = _condition.Value;
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			_translatableDocumentEditor.ActivateDisplayFiltersSearchBox();
		}
	}
}
