/*
 * Drives the wizard page that offers to back up the current user profile before a change or reset.
 * The constructor fills a default backup path from stored settings, and the browse command can
 * replace it from a save dialog. Submit validates the choice before copying it into the shared
 * wizard model. SetSharedData must run before IsAvailable, CanFinish or Submit, since they all
 * read the model it stores.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Input;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPF.Command;
using Garletor.Desktop.Platform.WPF.Wizard.Framework;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.UI.UserProfile.Views
{	
	public class BackupWizardPageViewModel : AbstractWizardPageViewModel, IUserProfileWizardPageViewModel
	{
		/// <summary>
		/// Key of the stored default backup folder in the "UserProfileWizardData" settings group.
		/// </summary>
		private const string BackupDirectory_Setting = "BackupDirectory";

		private readonly IUserProfileSaveFileDialogFactory _saveFileDialogFactory;
		private readonly IMessageService _messageService;
		private readonly IFile _fileService;
		private IUserProfileSharedWizardData _model;

		public BackupWizardPageViewModel(IUserProfileSaveFileDialogFactory saveFileDialogFactory, IUserSettingsService userSettingsService, IMessageService messageService, IFile fileService)
		{
			_saveFileDialogFactory = saveFileDialogFactory;
			_messageService = messageService;
			_fileService = fileService;

			Title = StringResources.UserProfileWizard_BackupWizardPage;
			Description = StringResources.UserProfileWizard_BackupWizardPage_Description;

			BrowseCommand = new RelayCommand(ExecuteBrowse);

			// Backup is on by default, so a user who just clicks through gets the path checks in
			// ValidateInput.
			IsBackupChecked = true;

			InitBackupPath(userSettingsService);		
		}		

		public bool IsBackupChecked
		{
			get => Get<bool>();
			set => Set(value);
		}

		public bool IsOverwriteChecked
		{
			get => Get<bool>();
			set => Set(value);
		}

		public string BackupPath
		{
			get => Get<string>();
			set => Set(value);
		}

		public ICommand BrowseCommand { get; }

		public override string HelpId => HelpID_Desktop.Manage_User_Profiles_Backup_User_Settings;

		public override int Rank => 2;

		public override Type ViewType => typeof (BackupWizardPageView);

		/// <summary>
		/// Offered only for Change and Reset; for Export this page is not available.
		/// </summary>
		public override bool IsAvailable => _model.Action == UserProfileAction.Change || _model.Action == UserProfileAction.Reset;

		public override bool IsRequired => IsAvailable;

		/// <summary>
		/// Finishing from here is allowed only on Reset, since the selection page is available only
		/// for Change and the export page only for Export.
		/// </summary>
		public override bool CanFinish =>  _model.Action == UserProfileAction.Reset;

		public override void SetSharedData(ISharedWizardData data)
		{
			_model = (IUserProfileSharedWizardData) data;
		}

		public override bool Submit()
		{
			if (ValidateInput())
			{
				// The path is copied even when backup is off; ShouldCreateBackup is the flag that
				// records the user's choice.
				_model.ShouldCreateBackup = IsBackupChecked;
				_model.BackupFilePath = BackupPath;
				return true;
			}
			return false;
		}

		public bool ValidateInput()
		{
			// With backup off no checks run and the input is always valid.
			if (IsBackupChecked)
			{
				string backupFilePath = BackupPath;
				if (string.IsNullOrWhiteSpace(backupFilePath))
				{
					_messageService.ShowError(StringResources.UserProfilesWizard_BackupPage_NoBackupFilePath);
				    return false;
				}

				try
				{
					// Building and refreshing a FileInfo throws for paths the file system cannot
					// represent, such as ones with illegal characters or excessive length; any
					// such exception is reported as an invalid path.
					FileInfo backupFile = new FileInfo(backupFilePath);
					backupFile.Refresh();
				}
				catch (Exception)
				{
					_messageService.ShowError(StringResources.UserProfilesWizard_BackupPage_InvalidBackupFilePath);
					return false;
				}

				// FileUtil rewrites the path with the profile extension, and the result is stored
				// back before the existence check, so both the check and the overwrite question
				// use the final name.
				BackupPath = FileUtil.GetFileNameWithExtension(BackupPath,
					"sdlprofile", "*.sdlprofile");
				// Only an explicit No stops the page; if the file is absent or the user agrees,
				// validation passes.
				if (_fileService.Exists(BackupPath) && _messageService.AskYesNoQuestion(string.Format(CultureInfo.CurrentCulture, StringResources.UserProfilesWizard_BackupPage_BackupFileAlreadyExists, BackupPath)) == DialogResult.No)
				{
					return false;
				}
			}
			return true;
		}

		private void InitBackupPath(IUserSettingsService userSettingsService)
		{
			// Example: with no stored folder and the process working in C:\Work, the path is
			// C:\Work joined with the resource file name formatted with the current profile's
			// name.
			string backupFileName = string.Format(StringResources.BackupFilename, userSettingsService.CurrentUserProfile.Name);
			ISettingsGroup settings = userSettingsService.UserSettings.GetSettingsGroup("UserProfileWizardData");
			string defaultBackupDirectory = settings.GetSetting(BackupDirectory_Setting, Environment.CurrentDirectory);
			string backupFile = Path.Combine(defaultBackupDirectory, backupFileName);
			BackupPath = backupFile;
		}				

		private void ExecuteBrowse()
		{
			// The factory supplies a new dialog on each browse, and it is disposed when done; a
			// cancelled dialog leaves BackupPath unchanged.
			using (ISaveFileDialog dialog = _saveFileDialogFactory.CreateDialog())
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					BackupPath = dialog.FileName;
				}
			}
		}
	}
}
