/*
 * Opens the user settings dialog on a given settings page, modal to the studio's main window. The
 * id, text and page path are passed in as constructor arguments.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class DisplayOptionsDialogAction : AbstractDynamicAction
    {
        private readonly string[] _path;
        private readonly IStudioWindow _studioWindow;
        private readonly ISettingsDialogFactory _settingsDialogFactory;

        public DisplayOptionsDialogAction(string id, string text, string[] path, IStudioWindow studioWindow,
            ISettingsDialogFactory settingsDialogFactory)
            : base(id, text)
        {
            _path = path;
            _studioWindow = studioWindow;
            _settingsDialogFactory = settingsDialogFactory;
        }

        public override void Execute()
        {
            // The using block disposes the dialog once ShowDialog returns, so each Execute builds
            // a fresh dialog.
            using (var settingsDialog = _settingsDialogFactory.CreateUserSettingsDialog())
            {
                // The page is activated before the dialog is shown, so the dialog opens on that
                // page.
                settingsDialog.ActivateSettingsPage(_path);

                settingsDialog.ShowDialog(_studioWindow.NativeWindow);
            }
        }
    }
}
