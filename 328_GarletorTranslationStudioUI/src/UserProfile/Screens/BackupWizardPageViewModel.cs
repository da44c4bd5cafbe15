/*
 * Backs the user-profile wizard page that can save a backup of the current settings before a
 * profile change or reset. The constructor builds a default backup path from a stored folder
 * setting and the current profile name, and BrowseCommand lets the user replace that path through
 * a preset save dialog. On Submit the page validates the path, normalizes its extension and asks
 * about an existing file. Only after that does it copy the checkbox and path into the shared
 * wizard model, which the finish step reads.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Input;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Buttons = Garletor.Platform.Interfaces.UI.Buttons;
using IFile = Garletor.Platform.Interfaces.SystemIO.IFile;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.UI.UserProfile.Screens
{
    public class BackupWizardPageViewModel : AbstractWizardPageViewModel<IUserProfileSharedWizardData>
    {
        /// <summary>
        /// Key, within the UserProfileWizardData settings group, of the folder that InitBackupPath
        /// places in front of the default backup file name.
        /// </summary>
        internal const string BackupDirectory_Setting = "BackupDirectory";

        private readonly IUserProfileSaveFileDialogFactory _saveFileDialogFactory;
        private readonly IMessageService _messageService;
        private readonly IFile _fileService;

        public BackupWizardPageViewModel(IUserProfileSaveFileDialogFactory saveFileDialogFactory,
            IUserSettingsService userSettingsService, IMessageService messageService, IFile fileService)
        {
            _saveFileDialogFactory = saveFileDialogFactory;
            _messageService = messageService;
            _fileService = fileService;

            PageTitle = StringResources.UserProfileWizard_BackupWizardPage;
            PageDescription = StringResources.UserProfileWizard_BackupWizardPage_Description;

            BrowseCommand = new RelayCommand(ExecuteBrowse);
            // Backup is on by default, so an untouched page needs a usable path before it can be
            // submitted.
            IsBackupChecked = true;

            InitBackupPath(userSettingsService);
        }

        public bool IsBackupChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool IsOverwriteChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public string BackupPath
        {
            get { return Get<string>(); }
            set { Set(value); }
        }

        public ICommand BrowseCommand { get; }

        public override string HelpId
        {
            get
            {
                return HelpID_Desktop.Manage_User_Profiles_Backup_User_Settings;
            }
        }

        /// <summary>
        /// The page appears only for the Change and Reset actions, which alter the current
        /// settings; for Export it is skipped.
        /// </summary>
        public override bool IsAvailable => _model.Action == UserProfileActionType.Change || _model.Action == UserProfileActionType.Reset;
        public override bool IsRequired => IsAvailable;

        /// <summary>
        /// Finish can be pressed from this page only when the chosen action is Reset.
        /// </summary>
        public override bool CanFinish => _model.Action == UserProfileActionType.Reset;

        public override bool Submit()
        {
            // Nothing is written to the shared model unless validation passes, so a failed Submit
            // leaves any earlier values in place.
            if (ValidateInput())
            {
                _model.ShouldCreateBackup = IsBackupChecked;
                _model.BackupFilePath = BackupPath;
                return true;
            }

            return false;
        }

        public bool ValidateInput()
        {
            // With backup unchecked, every path check is skipped and the method returns true, even
            // for an empty or malformed path.
            if (IsBackupChecked)
            {
                var backupFilePath = BackupPath;

                if (string.IsNullOrWhiteSpace(backupFilePath))
                {
                    _messageService.ShowError(StringResources.UserProfilesWizard_BackupPage_NoBackupFilePath);
                    return false;
                }

                try
                {
                    // The FileInfo constructor throws for paths the file system API rejects, such
                    // as ones with invalid characters or an unsupported format. The catch turns
                    // any such exception into an error message instead of letting it escape.
                    var fileInfo = new FileInfo(backupFilePath);
                    fileInfo.Refresh();
                }
                catch (Exception)
                {
                    _messageService.ShowError(StringResources
                        .UserProfilesWizard_BackupPage_InvalidBackupFilePath);
                    return false;
                }

                // The normalized path is written back to BackupPath, so the existence check, the
                // confirmation text and the value Submit stores all use the same form.
                BackupPath = FileUtil.GetFileNameWithExtension(BackupPath, "sdlprofile", "*.sdlprofile");

                if (_fileService.Exists(BackupPath) && _messageService.AskYesNoQuestion(string.Format(CultureInfo.CurrentCulture,
                        StringResources.UserProfilesWizard_BackupPage_BackupFileAlreadyExists, BackupPath)) == Buttons.Yes)
                {
                    return false;
                }
            }
            return true;
        }

        private void InitBackupPath(IUserSettingsService userSettingsService)
        {
            // When there is no current profile, the null name is formatted as an empty string.
            var backupFilename = string.Format(StringResources.BackupFilename, userSettingsService.CurrentUserProfile?.Name);
            var settingsGroup = userSettingsService.UserSettings.GetSettingsGroup("UserProfileWizardData");
            // Falls back to the process working directory when the setting is absent: with no
            // stored folder, the path is the current directory combined with the formatted file
            // name.
            BackupPath = Path.Combine(settingsGroup.GetSetting(BackupDirectory_Setting, Environment.CurrentDirectory),
                backupFilename);
        }

        private void ExecuteBrowse()
        {
            using (var saveFileDialog = _saveFileDialogFactory.CreateDialog())
            {
                // Cancelling the dialog keeps the current BackupPath; the using block disposes the
                // dialog either way.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    BackupPath = saveFileDialog.FileName;
                }
            }
        }
    }
}
