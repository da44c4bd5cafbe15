using System.Collections.Generic;

using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
	/// <summary>
	/// State shared across the user profile wizard pages; each page fills in its own fields on Submit.
	/// </summary>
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
