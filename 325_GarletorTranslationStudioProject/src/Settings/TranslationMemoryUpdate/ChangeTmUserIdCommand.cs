/*
 * Lets the current user edit the FileBasedTmUserName setting through a modal user dialog. Execute
 * builds a one-entry list holding the current user, seeded with the stored name from the shared
 * general TM settings. It then shows that list with the dialog's controls disabled by the view
 * model. The trimmed name is written back only when the dialog returns true.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.ProjectManagement.Users;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryUpdate
{
    public class ChangeTmUserIdCommand : ICommand
    {
        private readonly IProjectConfiguration _projectConfiguration;
        private readonly GeneralTranslationMemorySettings _generalTranslationMemorySettings;

        public ChangeTmUserIdCommand(IProjectConfiguration projectConfiguration, GeneralTranslationMemorySettings generalTranslationMemorySettings)
        {
            _projectConfiguration = projectConfiguration;
            _generalTranslationMemorySettings = generalTranslationMemorySettings;
        }
  
        public bool CanExecute(object parameter)
        {
            // Always executable, and CanExecuteChanged is never raised, so bound controls stay
            // enabled.
            return true;
        }

        public void Execute(object parameter)
        {
            var currentUser = _projectConfiguration.ProjectsProvider.UserProvider.CurrentUser;
            // Seeding from the stored setting makes the dialog open on the current value.
            var currentUserRecord = new UserRecord(currentUser) { IsCurrentUser = true, TmUserName = (string)_generalTranslationMemorySettings.FileBasedTmUserName };

            var users = new BindingList<UserRecord> { currentUserRecord };

            var viewModel = new AddEditUserDialogViewModel(GlobalServices.MessageService, GlobalServices.HelpService, users, currentUserRecord);
            viewModel.DisableControls();

            var view = new AddEditUserDialogView { DataContext = viewModel };
            // ShowDialog returns a nullable bool, so both false and null leave the setting
            // unchanged.
            if (view.ShowDialog() != true)
            {
                return;
            }
     
            // Runs only after the dialog is confirmed, so the value is trimmed and
            // stored only when the user accepts the change.
            _generalTranslationMemorySettings.FileBasedTmUserName.Value = viewModel.UserRecord.TmUserName.Trim();
       }

        public event EventHandler CanExecuteChanged;

    }
}
