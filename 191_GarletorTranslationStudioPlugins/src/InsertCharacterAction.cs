/*
 * Opens a single modeless character map window from the editor ribbon and forwards each character
 * picked there to CharMapViewModel.Current for insertion. The action is enabled only while the
 * editor has an active document. The window is created lazily, reused while it exists, and dropped
 * when closed, so the next Execute builds a fresh one.
 */
using System;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using Forms = System.Windows.Forms;

namespace Garletor.TranslationStudio.Plugins.Symbols
{
    [Action("Plugin.Symbols.InsertSymbolAction", typeof(EditorController), Name = "InsertCharacterAction_Name",
        Icon = "charmap", Description = "InsertCharacterAction_Description")]
    [ActionLayout(typeof(CharMapRibbonGroup), 200, DisplayType.Large)]
	class InsertCharacterAction : AbstractAction
	{
        EditorController _editorController;
        CharMapWindow.MainWindow _window;

        public InsertCharacterAction()
        {
            _editorController = ApplicationHost<TelvoDexApplication>.Application.GetController<EditorController>();
        }

        public override void Initialize()
		{
            _editorController.ActiveDocumentChanged += ActiveDocumentChanged;
			// Called once with null arguments so Enabled matches the current document before any
			// change event fires.
			ActiveDocumentChanged(null, null);
		}

        private void ActiveDocumentChanged(object sender, DocumentEventArgs e)
        {
            Enabled = _editorController.ActiveDocument != null;
        }

        protected override void Execute()
        {
            if (_window == null)
            {
				_window = new CharMapWindow.MainWindow();
				// Lets the WPF window receive keyboard input while hosted by the Windows Forms
				// application.
				Forms.Integration.ElementHost.EnableModelessKeyboardInterop(_window);
                _window.InsertCharacter += window_InsertCharacter;
                _window.Closed += window_Closed;
            }

            if (_window.IsVisible)
            {
                // A window that is shown but minimized is restored first, so Activate brings it
                // into view.
                if (_window.WindowState == System.Windows.WindowState.Minimized)
                {
                    _window.WindowState = System.Windows.WindowState.Normal;
                }

                _window.Activate();
            }
            else
            {
                _window.Show();
            }
        }

        void window_Closed(object sender, EventArgs e)
        {
            // A closed WPF window cannot be shown again, so the reference is cleared and the
            // handler removed.
            _window.Closed -= window_Closed;
            _window = null;
        }

        void window_InsertCharacter(object sender, CharMapWindow.CharacterEventArgs e)
        {
            // Passes false as the third argument, where the ribbon shortcut buttons pass true.
            CharMapViewModel.Current.InsertCharacter(e.Text, e.FontFamily, false);
        }
	}
}
