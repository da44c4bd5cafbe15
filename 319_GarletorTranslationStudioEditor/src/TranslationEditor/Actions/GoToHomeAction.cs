/*
 * Binds a shortcut to a command that, when the active editing view is the side-by-side editor,
 * asks that view to jump to its home segment.
 */
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.Control|Keys.Space|Keys.MButton)]
	internal class GoToHomeAction : AbstractActiveTranslatableDocumentEditingViewAction
	{
		public GoToHomeAction(IEditorService editorService) : base("GoToHomeAction", StringResources.GoToHomeAction, editorService)
		{
		}

	    public override void Execute()
	    {
			// Any other kind of view makes the cast yield null, so Execute then does nothing.
			var ev = ActiveEditingView as SideBySideDocumentEditingView;
	        ev?.GoToHomeSegment();
	    }
	}
}
