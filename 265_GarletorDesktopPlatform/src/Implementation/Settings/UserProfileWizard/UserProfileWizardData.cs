/*
 * Holds the user-profile wizard's choices and applies them when it finishes. The constructor seeds
 * defaults from the global user settings service: Export as the action, backup on, a backup path
 * from a saved directory plus the current profile's name, and a copy of the profile list. The
 * properties are plain read/write fields. OnFinish reads them once: it flushes settings,
 * optionally backs up the current profile, then exports, replaces the profiles or resets settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Implementation.Services;

namespace Garletor.Desktop.Platform.Implementation.Settings.UserProfileWizard
{
	#region IUserProfileWizardData

	internal interface IUserProfileWizardData : IWizardData
	{
		UserProfileAction Action { get; set; }
		bool ShouldCreateBackup { get; set; }
		string BackupFilePath { get; set; }
		string ExportFilePath { get; set; }
		string UserProfileName { get; set; }
		string UserProfileDescription { get; set; }
		IUserProfile CurrentUserProfile { get; set; }
		List<IUserProfile> UserProfiles { get; set; }
	}

	#endregion

	internal enum UserProfileAction
	{
		Export, // Export only - no template changes
		Change, // Change (and export)
		Reset // Reset (and optionally - Export)
	}

	internal class UserProfileWizardData : AbstractWizardData, IUserProfileWizardData
	{
		#region Private members
		
		private UserProfileAction _action;
		private bool _shouldCreateBackup;
		private string _backupFilePath;
		private string _exportFilePath;
		private string _userProfileName;
		private string _userProfileDescription;
		private IUserProfile _currentUserProfile;
	    private List<IUserProfile> _userProfiles;
		/// <summary>
		/// Settings group named "UserProfileWizardData"; the shown code reads only the backup
		/// directory from it, in the constructor.
		/// </summary>
		private ISettingsGroup _settings;

		private const string BackupDirectory_Setting  = "BackupDirectory";
		private const string ExportFilePath_Setting   = "ExportFilePath";

		#endregion


		#region Constructors

		public UserProfileWizardData()
		{
			_settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("UserProfileWizardData");
								
			_action               = UserProfileAction.Export;
			_shouldCreateBackup   = true;

			// The current profile's name is the sole format argument, so the backup file name
			// follows the active profile.
			string fileName = string.Format(StringResources.BackupFilename,GlobalServices.UserSettingsService.CurrentUserProfile.Name);
			// Environment.CurrentDirectory is passed as the default directory, used when the group
			// holds no BackupDirectory value.
			_backupFilePath	  = Path.Combine(_settings.GetSetting<string>(BackupDirectory_Setting, Environment.CurrentDirectory), fileName);

		    _exportFilePath = String.Empty;
			_userProfileName    = String.Empty;
			_userProfileDescription = GlobalServices.UserSettingsService.CurrentUserProfile.Description;

		    _currentUserProfile = GlobalServices.UserSettingsService.CurrentUserProfile;
		    // The list is a separate copy: adding or removing entries leaves the service's
		    // collection alone until OnFinish hands it to UpdateUserProfiles. The profile objects
		    // themselves are shared.
		    _userProfiles = new List<IUserProfile>(GlobalServices.UserSettingsService.UserProfiles);

		}
		
		#endregion


		#region IUserProfileWizardData implementation

		public UserProfileAction Action
		{
			get { return _action; }
			set { _action = value; }
		}

		public bool ShouldCreateBackup
		{
			get { return _shouldCreateBackup; }
			set { _shouldCreateBackup = value; }
		}

		public string BackupFilePath
		{
			get { return _backupFilePath; }
			set { _backupFilePath = value; }
		}

		public string ExportFilePath
		{
			get { return _exportFilePath; }
			set { _exportFilePath = value; }
		}

		public string UserProfileName
		{
			get { return _userProfileName; }
			set 
			{ 
				_userProfileName = value; 
			}
		}

		public string UserProfileDescription
		{
			get { return _userProfileDescription; }
			set { _userProfileDescription = value; }
		}

		public IUserProfile CurrentUserProfile
		{
			get { return _currentUserProfile; }
			set { _currentUserProfile = value; }
		}

		public List<IUserProfile> UserProfiles
		{
			get { return _userProfiles; }
			set { _userProfiles = value; }
		}

		#endregion


		#region AbstractWizardData implementation

		public override void OnFinish()
		{
			// A backup is taken only for actions that modify settings. For example, Export with
			// ShouldCreateBackup true gives false here, so no backup file is written.
			bool exportBeforeModifying = ShouldCreateBackup
										&& (this.Action == UserProfileAction.Change || this.Action == UserProfileAction.Reset);

			GlobalServices.UserSettingsService.FlushUserSettings();

			if (exportBeforeModifying)
			{
                // The backup uses the service's current profile name and description, not the ones
                // entered in the wizard.
                GlobalServices.UserSettingsService.ExportUserSettings(GlobalServices.UserSettingsService.CurrentUserProfile.Name, GlobalServices.UserSettingsService.CurrentUserProfile.Description, BackupFilePath);
			}
	
			switch (Action)
			{ 
				case UserProfileAction.Export:
					// The wizard-entered name, description and path are used. ExportFilePath
					// starts empty and is passed as is.
					GlobalServices.UserSettingsService.ExportUserSettings(UserProfileName, UserProfileDescription, ExportFilePath);
					break;

				// The cast requires the global service to be the concrete UserSettingsService; any
				// other implementation throws InvalidCastException.
				case UserProfileAction.Change:
                    ((UserSettingsService)GlobalServices.UserSettingsService).UpdateUserProfiles(UserProfiles, CurrentUserProfile);
					break;

				case UserProfileAction.Reset:
                    // The entire user settings are reset; any backup requested was already written
                    // above.
                    GlobalServices.UserSettingsService.UserSettings.Reset();
					break;
			}
		}

		/// <summary>
		/// Cancelling discards the wizard state without touching any settings.
		/// </summary>
		public override void OnCancel()
		{
		}

		#endregion

	}
}
