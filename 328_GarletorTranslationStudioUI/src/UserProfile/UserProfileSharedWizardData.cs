/*
 * A plain property bag passed to each wizard page and to the finish service: each page fills its
 * own fields on Submit, and the finish step reads them according to Action.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.UI.UserProfile
{
    /// <summary>
    /// Object shared between all wizard pages
    /// Holds information common to the session
    /// </summary>
    public class UserProfileSharedWizardData : IUserProfileSharedWizardData
    {
        public UserProfileActionType Action { get; set; }

        public bool ShouldCreateBackup { get; set; }
        public string BackupFilePath { get; set; }

        public string ExportFilePath { get; set; }
        public string UserProfileName { get; set; }
        public string UserProfileDescription { get; set; }

        /// <summary>
        /// Profile chosen on the profile-selection page; the Change action passes it to
        /// UpdateUserProfiles as the one to make current.
        /// </summary>
        public IUserProfile CurrentUserProfile { get; set; }

        public List<IUserProfile> UserProfiles { get; set; }
    }
}
