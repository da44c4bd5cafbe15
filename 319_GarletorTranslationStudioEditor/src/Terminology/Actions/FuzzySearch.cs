/*
 * Toggle action that switches fuzzy matching in the termbase search window. Each Execute copies
 * the action's Checked state to the window's FuzzySearch flag. It starts unchecked and is enabled
 * only while a termbase is connected.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	public class FuzzySearch : AbstractEditorViewAction
	{
		private readonly TermBaseSearchViewPart _searchWindow;

		internal FuzzySearch(TermBaseSearchViewPart searchWindow, IEditorService editorService)
			: base("MultiTermFuzzySearchAction", StringResources.MultiTermFuzzySearchAction, editorService)
		{
			_searchWindow = searchWindow;

			Style = ActionStyle.Toggle;
			Checked = false;
			Icon = ImageResources.FuzzySearch;
			ToolTipText = StringResources.MultiTermFuzzySearchAction;

			EnabledCondition = new TermbaseConnectedCondition(editorService);
		}

		public override void Execute()
		{
			// The window's flag follows whatever Checked holds when Execute runs; nothing here
			// flips Checked itself.
			_searchWindow.FuzzySearch = Checked;
		}
	}
}
