/*
 * Moves focus to the previous row of the active editing view, the counterpart of
 * FocusNextRowAction; the call is made only when that view is side-by-side, otherwise Execute
 * returns without effect.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	[Shortcut(Keys.Alt | Keys.Space | Keys.MButton | Keys.RButton)]
	internal class FocusPreviousRowAction : AbstractActiveRangeAction
	{
		public FocusPreviousRowAction(IEditorService editorService) :
			base("FocusPreviousRowAction", StringResources.FocusPreviousRowAction, editorService)
		{
		}

		public override void Execute()
		{
			if (ActiveEditingView is ISideBySideDocumentEditingView sideBySideDocumentEditingView)
			{
				sideBySideDocumentEditingView.FocusPreviousRow();
			}
		}
	}
}
