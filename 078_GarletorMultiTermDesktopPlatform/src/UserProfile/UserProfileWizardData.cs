using System;
using System.Collections.Generic;

using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
	/// <summary>
	/// Holds the choices made across the wizard pages and applies them all in OnFinish.
	/// </summary>
	public class UserProfileWizardData : AbstractWizardData, IUserProfileWizardData
	{
		#region Private Fields

		private UserProfileAction _action;
		private bool _shouldCreateBackup;
		private string _backupFilePath;
		private string _exportFilePath;
		private string _userProfileName;
		private string _userProfileDescription;
		private IUserProfile _currentUserProfile;
		private List<IUserProfile> _userProfiles;
		private ISettingsGroup _settings;
		private const string BackupDirectory_Setting = "BackupDirectory";
		private const string ExportFilePath_Setting = "ExportFilePath";

		#endregion Private Fields

		/// <summary>
		/// Constructor. Sets up all fields with values from settings, or sensible defaults.
		/// </summary>
		public UserProfileWizardData()
		{
			_settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("UserProfileWizardData");
			// Export is the action preselected when the wizard opens.
			_action = UserProfileAction.Export;
			_shouldCreateBackup = true;
			// BackupFilename is a format string that receives the current profile name. The file
			// goes in the saved BackupDirectory, or the process's current directory when none is
			// saved.
			string backupFilename = string.Format(StringResources.BackupFilename, GlobalServices.UserSettingsService.CurrentUserProfile.Name);
			_backupFilePath = System.IO.Path.Combine(_settings.GetSetting(BackupDirectory_Setting, Environment.CurrentDirectory), backupFilename);
			_exportFilePath = string.Empty;
			_userProfileName = string.Empty;
			// The export description starts as the current profile's, so it carries over unless
			// the user edits it.
			_userProfileDescription = GlobalServices.UserSettingsService.CurrentUserProfile.Description;
			_currentUserProfile = GlobalServices.UserSettingsService.CurrentUserProfile;
			// A copy of the service's list, so edits made on the select page reach the service
			// only through UpdateUserProfiles on finish.
			_userProfiles = new List<IUserProfile>(GlobalServices.UserSettingsService.UserProfiles);
		}

		/// <summary>
		/// What wants to be done with user profiles (change, export, reset)
		/// </summary>
		public UserProfileAction Action
		{
			get { return _action; }
			set { _action = value; }
		}

		/// <summary>
		/// Specifies whether or not to backup when changing user profiles.
		/// </summary>
		public bool ShouldCreateBackup
		{
			get { return _shouldCreateBackup; }
			set { _shouldCreateBackup = value; }
		}

		/// <summary>
		/// The user's backup file path.
		/// </summary>
		public string BackupFilePath
		{
			get { return _backupFilePath; }
			set { _backupFilePath = value; }
		}

		/// <summary>
		/// The user's export file path.
		/// </summary>
		public string ExportFilePath
		{
			get { return _exportFilePath; }
			set { _exportFilePath = value; }
		}

		/// <summary>
		/// The name of the new user settings (used only when exporting settings).
		/// </summary>
		public string UserProfileName
		{
			get { return _userProfileName; }
			set { _userProfileName = value; }
		}

		/// <summary>
		/// The description of the new user settings (used only when exporting settings).
		/// </summary>
		public string UserProfileDescription
		{
			get { return _userProfileDescription; }
			set { _userProfileDescription = value; }
		}

		/// <summary>
		/// Specifies the user profile currently set to use.
		/// </summary>
		public IUserProfile CurrentUserProfile
		{
			get { return _currentUserProfile; }
			set { _currentUserProfile = value; }
		}

		/// <summary>
		/// Available user profiles.
		/// </summary>
		public List<IUserProfile> UserProfiles
		{
			get { return _userProfiles; }
			set { _userProfiles = value; }
		}

		/// <summary>
		/// Called when the wizard finishes. Use this method to perform necessary actions.
		/// </summary>
		public override void OnFinish()
		{
			// A backup applies only to Change and Reset. With Export, no backup is written even
			// though ShouldCreateBackup defaults to true.
			bool tryToBackup = ShouldCreateBackup && (Action == UserProfileAction.Change || Action == UserProfileAction.Reset);

			// flush any current settings prior to changing or reseting user profiles
			GlobalServices.UserSettingsService.FlushUserSettings();

			// backup the current user's settings to the selected folder (choosen on another wizard page)
			if (tryToBackup)
			{
				// This runs before the switch or reset, so it captures the outgoing profile's
				// settings under its own name and description. If it throws, the action below does
				// not run.
				GlobalServices.UserSettingsService.ExportUserSettings(GlobalServices.UserSettingsService.CurrentUserProfile.Name, GlobalServices.UserSettingsService.CurrentUserProfile.Description, BackupFilePath);
			}

			// make sure we're supposed to be doing something
			switch (Action)
			{
				case UserProfileAction.Export:
					// ExportFilePath is the path the export page validated and created as an empty
					// file.
					GlobalServices.UserSettingsService.ExportUserSettings(UserProfileName, UserProfileDescription, ExportFilePath);
					break;
				case UserProfileAction.Change:
					// change the user profiles
					GlobalServices.UserSettingsService.UpdateUserProfiles(UserProfiles, CurrentUserProfile);
					break;
				case UserProfileAction.Reset:
					// reset the settings
					GlobalServices.UserSettingsService.UserSettings.Reset();
					break;
				default:
					// invalid action for the wizard. do nothing
					break;
			}
		}

		public override void OnCancel()
		{
		}
	}
}
