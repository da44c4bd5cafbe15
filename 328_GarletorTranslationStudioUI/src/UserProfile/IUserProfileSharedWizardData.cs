/*
 * Data shared between the pages of a user profile wizard. It holds the chosen action, whether to
 * back up and to which path, the export path, the name and description for a new profile, and the
 * current and available profiles.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.UI.UserProfile
{
    public interface IUserProfileSharedWizardData : ISharedWizardData
    {
        UserProfileActionType Action { get; set; }
        bool ShouldCreateBackup { get; set; }
        string BackupFilePath { get; set; }
        string ExportFilePath { get; set; }
        string UserProfileName { get; set; }
        string UserProfileDescription { get; set; }
        IUserProfile CurrentUserProfile { get; set; }
        List<IUserProfile> UserProfiles { get; set; }
    }
}
