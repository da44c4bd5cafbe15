/*
 * Wraps the general save-dialog factory and returns dialogs preset for user-profile files, for the
 * backup and export pages' browse commands. The caller owns and disposes each dialog.
 */
using Garletor.TranslationStudio.Common.UI;

namespace Garletor.TranslationStudio.UI
{
    internal class UserProfileSaveFileDialogFactory : IUserProfileSaveFileDialogFactory
    {
        private readonly ISaveFileDialogFactory _dialogFactory;

        public UserProfileSaveFileDialogFactory(ISaveFileDialogFactory dialogFactory)
        {
            _dialogFactory = dialogFactory;
        }

        public ISaveFileDialog CreateDialog()
        {
            var saveFileDialog = _dialogFactory.CreateDialog();
            saveFileDialog.Filter = StringResources.UserSettingsFileFilter;
            // The target is normally a new file, so the dialog must not require it to exist;
            // OverwritePrompt asks instead when an existing file is chosen.
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = "sdlprofile";
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.SupportMultiDottedExtensions = true;

            return saveFileDialog;
        }
    }
}
