/*
 * Moves focus to the next row of the active editing view when that view is side-by-side; for any
 * other view, or none, Execute does nothing.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	[Shortcut(Keys.Alt | Keys.Space | Keys.Back)]
	internal class FocusNextRowAction : AbstractActiveRangeAction
	{
		public FocusNextRowAction(IEditorService editorService) :
			base("FocusNextRowAction", StringResources.FocusNextRowAction, editorService)
		{
		}

		public override void Execute()
		{
			if (ActiveEditingView is ISideBySideDocumentEditingView sideBySideDocumentEditingView)
			{
				sideBySideDocumentEditingView.FocusNextRow();
			}
		}
	}
}
