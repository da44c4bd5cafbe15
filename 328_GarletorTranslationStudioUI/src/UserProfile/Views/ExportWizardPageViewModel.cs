/*
 * Drives the wizard page that collects where to export the current user profile and under what
 * name and description. The browse command fills the path from a save dialog. Submit runs
 * ValidateInput and, only if it passes, copies the three values into the shared wizard model
 * stored by SetSharedData. Validation checks the path, forces the profile extension, rejects empty
 * and built-in names, asks before overwriting and proves the file can be created.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Input;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPF.Command;
using Garletor.Desktop.Platform.WPF.Wizard.Framework;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.UI.UserProfile.Views
{
    public class ExportWizardPageViewModel : AbstractWizardPageViewModel, IUserProfileWizardPageViewModel
    {
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IFile _fileService;
        private readonly IUserProfileSaveFileDialogFactory _saveFileDialogFactory;
        private IUserProfileSharedWizardData _model;

        public ExportWizardPageViewModel(IMessageService messageService, IExceptionHandlingService errorHandlingService, IUserSettingsService userSettingsService,
           IFile fileService, IUserProfileSaveFileDialogFactory saveFileDialogFactory)
        {
            _messageService = messageService;
            _exceptionHandlingService = errorHandlingService;
            _userSettingsService = userSettingsService;
            _fileService = fileService;
            _saveFileDialogFactory = saveFileDialogFactory;

            Title = StringResources.UserProfileWizard_ExportWizardPage;
            Description = StringResources.UserProfileWizard_ExportWizardPage_Description;

            BrowseCommand = new RelayCommand(ExecuteBrowse);

            // Path and name start empty, so the user must supply both; the description is
            // prefilled from the current profile.
            ExportFilePath = string.Empty;
            UserProfileName = string.Empty;
            UserProfileDescription = userSettingsService.CurrentUserProfile.Description;
        }

        public string ExportFilePath
        {
            get => Get<string>();
            set => Set(value);
        }

        public string UserProfileName
        {
            get => Get<string>();
            set => Set(value);
        }

        public string UserProfileDescription
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Offered only when the chosen action is Export.
        /// </summary>
        public override bool IsAvailable => _model.Action == UserProfileAction.Export;

        public override bool IsRequired => IsAvailable;

        public ICommand BrowseCommand { get; }

        public override string HelpId => HelpID_Desktop.Manage_User_Profiles_Wizard_Export_User_Settings;

        public override int Rank => 4;

        public override Type ViewType => typeof(ExportWizardPageView);

        public override void SetSharedData(ISharedWizardData data)
        {
            _model = (IUserProfileSharedWizardData)data;
        }

        public override bool Submit()
        {
            if (ValidateInput())
            {
                _model.ExportFilePath = ExportFilePath;
                _model.UserProfileName = UserProfileName;
                _model.UserProfileDescription = UserProfileDescription;
                return true;
            }
            return false;
        }

        public bool ValidateInput()
        {
            string exportFilePath = ExportFilePath;
            // Only null or empty is caught here; a whitespace-only path goes on to the FileInfo
            // check.
            if (string.IsNullOrEmpty(exportFilePath))
            {
                _messageService.ShowError(StringResources.UserProfilesWizard_ExportPage_NoExportFilePath);
                return false;
            }

            try
            {
                // FileInfo construction and Refresh throw on malformed paths, and any such
                // exception is reported as an invalid path.
                FileInfo exportFile = new FileInfo(exportFilePath);
                exportFile.Refresh();
            }
            catch (Exception)
            {
                _messageService.ShowError(StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
                return false;
            }

            // The extension-normalized path is stored back, so the later checks, the created file
            // and the submitted value all use it.
            ExportFilePath = FileUtil.GetFileNameWithExtension(ExportFilePath, "sdlprofile",
                "*.sdlprofile");
            // Catches paths with no file name left. For example, C:\Exports\.sdlprofile has an
            // empty name without its extension.
            if (string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(ExportFilePath)))
            {
                _messageService.ShowError(StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
                return false;
            }

            if (string.IsNullOrEmpty(UserProfileName))
            {
                _messageService.ShowError(StringResources.UserProfilesWizard_ExportPage_NoName);
                return false;
            }

            // A non-null entry in BuiltinUserProfiles under this name means it matches a built-in
            // profile, and such a name is rejected for an export.
            if (_userSettingsService.BuiltinUserProfiles[UserProfileName] != null)
            {
                _messageService.ShowError(StringResources.UserProfilesWizard_ExportPage_BuiltinName);
                return false;
            }

            // Only an explicit No stops the page. This runs before the create below, so an
            // existing file is not touched until the user agrees.
            if (_fileService.Exists(ExportFilePath) && _messageService.AskYesNoQuestion(string.Format(CultureInfo.CurrentCulture, StringResources.UserProfilesWizard_ExportPage_ExportFileAlreadyExists, ExportFilePath)) == DialogResult.No)
            {
                return false;
            }

            try
            {
                // Creating and closing the file proves the location is writable before the wizard
                // moves on, and it leaves a file at the path. A failure goes to the exception
                // handling service with the invalid-path message.
                IFileStream fs = _fileService.Create(ExportFilePath);
                fs.Close();
            }
            catch (Exception e)
            {
                _exceptionHandlingService.HandleException(e, StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
                return false;
            }

            return true;
        }
        
        private void ExecuteBrowse()
        {
            // A fresh dialog is created for each browse and disposed afterwards; only OK changes
            // ExportFilePath.
            using (ISaveFileDialog dialog = _saveFileDialogFactory.CreateDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ExportFilePath = dialog.FileName;
                }
            }
        }
    }
}
