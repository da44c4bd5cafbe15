/*
 * Backs the wizard page that exports the current user settings to a file under a new profile name
 * and description. One validation routine serves two modes. The silent mode behind IsValid shows
 * no messages and never creates the file. The interactive mode run by Submit reports each problem,
 * asks before overwriting and creates an empty file to show the path is writable. Only a
 * successful interactive run copies the path, name and description into the shared model for the
 * finish step, which performs the export.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Buttons = Garletor.Platform.Interfaces.UI.Buttons;
using IFile = Garletor.Platform.Interfaces.SystemIO.IFile;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.UI.UserProfile.Screens
{
    public class ExportWizardPageViewModel : AbstractWizardPageViewModel<IUserProfileSharedWizardData>
    {
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IFile _fileService;
        private readonly IUserProfileSaveFileDialogFactory _saveFileDialogFactory;
        private readonly ILogger<ExportWizardPageViewModel> _logger;

        public ExportWizardPageViewModel(IMessageService messageService,
            IExceptionHandlingService errorHandlingService,
            IUserSettingsService userSettingsService,
            IFile fileService, IUserProfileSaveFileDialogFactory saveFileDialogFactory, ILogger<ExportWizardPageViewModel> logger)
        {
            _messageService = messageService;
            _exceptionHandlingService = errorHandlingService;
            _userSettingsService = userSettingsService;
            _fileService = fileService;
            _saveFileDialogFactory = saveFileDialogFactory;
            _logger = logger;

            PageTitle = StringResources.UserProfileWizard_ExportWizardPage;
            PageDescription = StringResources.UserProfileWizard_ExportWizardPage_Description;

            BrowseCommand = new RelayCommand(ExecuteBrowse);

            // Path and name start empty, so the page is invalid until the user fills both; the
            // description is pre-filled from the current profile and is null when there is none.
            ExportFilePath = string.Empty;
            UserProfileName = string.Empty;
            UserProfileDescription = userSettingsService.CurrentUserProfile?.Description;
        }

        public string ExportFilePath
        {
            get { return Get<string>(); }
            set { Set(value); }
        }

        public string UserProfileName
        {
            get { return Get<string>(); }
            set { Set(value); }
        }

        public string UserProfileDescription
        {
            get { return Get<string>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Shown only when the first page chose Export.
        /// </summary>
        public override bool IsAvailable => _model.Action == UserProfileActionType.Export;
        public override bool IsRequired => IsAvailable;
        /// <summary>
        /// Runs silent validation; because ValidateInput rewrites ExportFilePath after normalizing
        /// the extension, reading IsValid can also change the path property.
        /// </summary>
        public override bool IsValid => ValidateInput(false);
        public ICommand BrowseCommand { get; }

        public override string HelpId
        {
            get
            {
                return HelpID_Desktop.Manage_User_Profiles_Wizard_Export_User_Settings;
            }
        }

        public override bool Submit()
        {
            if (ValidateInput(true))
            {
                _model.ExportFilePath = ExportFilePath;
                _model.UserProfileName = UserProfileName;
                _model.UserProfileDescription = UserProfileDescription;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: empty path, malformed path,
        /// empty file name after normalization, empty profile name, built-in profile name, existing
        /// file, and finally file creation in interactive mode.
        /// </summary>
        private bool ValidateInput(bool showPopups)
        {
            var exportFilePath = ExportFilePath;

            if (string.IsNullOrEmpty(exportFilePath))
            {
                if (showPopups)
                {
                    _messageService.ShowError(StringResources.UserProfilesWizard_ExportPage_NoExportFilePath);
                }
                return false;
            }

            try
            {
                // The FileInfo constructor throws for malformed paths; the object itself is not
                // used afterwards.
                var fileInfo = new FileInfo(exportFilePath);
                fileInfo.Refresh();
            }
            catch (Exception)
            {
                if (showPopups)
                {
                    _messageService.ShowError(StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
                }
                return false;
            }

            // Normalizes the extension and stores the result before the remaining checks, so they
            // and the submitted value see the same path.
            ExportFilePath = FileUtil.GetFileNameWithExtension(ExportFilePath, "sdlprofile", "*.sdlprofile");
            //check if the fileName is valid now
            if (string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(ExportFilePath)))
            {
                if (showPopups)
                {
                    _messageService.ShowError(StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
                }
                return false;
            }

            if (string.IsNullOrEmpty(UserProfileName))
            {
                if (showPopups)
                {
                    _messageService.ShowError(StringResources.UserProfilesWizard_ExportPage_NoName);
                }
                return false;
            }

            // The built-in profiles lookup gives a non-null entry when the name matches one of
            // them, and the export is then refused so it cannot reuse that name.
            if (_userSettingsService.BuiltinUserProfiles[UserProfileName] != null)
            {
                if (showPopups)
                {
                    _messageService.ShowError(StringResources.UserProfilesWizard_ExportPage_BuiltinName);
                }
                return false;
            }

            if (_fileService.Exists(ExportFilePath))
            {
                // Silent mode cannot ask whether to overwrite, so it treats an existing file as
                // invalid.
                if (!showPopups)
                {
                    return false;
                }

                // Only an explicit Yes lets validation continue; No or any other answer keeps the
                // user on the page.
                if (_messageService.AskYesNoQuestion(string.Format(CultureInfo.CurrentCulture,
                        StringResources.UserProfilesWizard_ExportPage_ExportFileAlreadyExists, ExportFilePath)) !=
                    Buttons.Yes)
                {
                    return false;
                }
            }

            // Creating the file now shows it is writable before the wizard finishes; this also
            // leaves an empty file at the path, so the silent path does not create it.
            if (!showPopups)
            {
                return true;
            }

            try
            {
                // The stream is closed at once, leaving an empty file at the path. Any exception
                // while creating it goes to the exception handling service with the invalid-path
                // message, and validation fails.
                var fs = _fileService.Create(ExportFilePath);
                fs.Close();
            }
            catch (Exception ex)
            {
                _exceptionHandlingService.HandleException(ex,
                    StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
                return false;
            }

            return true;
        }

        private void ExecuteBrowse()
        {
            using (var saveFileDialog = _saveFileDialogFactory.CreateDialog())
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Cancelling leaves ExportFilePath as it was.
                    ExportFilePath = saveFileDialog.FileName;
                }
            }
        }
    }
}
