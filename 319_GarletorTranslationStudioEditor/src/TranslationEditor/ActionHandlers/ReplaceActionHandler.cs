/*
 * Opens the find-and-replace dialog with the replace control showing. The command is enabled only
 * while the side-by-side editor's target control exists and has focus. This is checked at
 * construction and whenever the editor's focused control changes, so replacing is offered only
 * from the target side.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Editor.FindAndReplace;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.ActionHandlers
{
	public class ReplaceActionHandler : FindAndReplaceActionHandler
	{
		private readonly SideBySideDocumentEditingView _view;

		public override string Key => "Replace";

		public ReplaceActionHandler(SideBySideDocumentEditingView view, IFindAndReplaceProvider provider)
			: base(provider)
		{
			_view = view;
			// A missing view or editor means no focus subscription is made, and UpdateEnabled
			// evaluates to false once and stays there.
			if (_view != null && _view.SideBySideEditor != null)
			{
				_view.SideBySideEditor.FocusedControlChanged += SideBySideEditor_FocusedControlChanged;
			}

			UpdateEnabled();
		}

		private void SideBySideEditor_FocusedControlChanged(object sender, FocusedControlChangedEventArgs e)
		{
			UpdateEnabled();
		}

		public override void Execute()
		{
			Provider?.Reset();
			var form = (Form)Dialog;
			Dialog.ShowReplaceControl();
			form.Show();
		}

		private void UpdateEnabled()
		{
			// The null-conditional chain turns a missing view, editor, target or control into
			// false before Focused is read.
			Enabled = _view?.SideBySideEditor?.Target?.Control != null &&
								_view.SideBySideEditor.Target.Control.Focused;
		}

		public override void Dispose()
		{
			// Uses the same null checks as the constructor, so the unsubscribe is skipped when the
			// view or editor is missing.
			if (_view != null && _view.SideBySideEditor != null)
			{
				_view.SideBySideEditor.FocusedControlChanged -= SideBySideEditor_FocusedControlChanged;
			}

			base.Dispose();
		}
	}
}
