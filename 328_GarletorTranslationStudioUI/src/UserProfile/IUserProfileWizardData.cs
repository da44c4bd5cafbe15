/*
 * Declares the values a user-profile wizard carries: the chosen action, the backup flag and path,
 * the export path, name and description, and the current profile and profile list.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.UI.UserProfile
{
	public interface IUserProfileWizardData : IWizardData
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
}
