/*
 * A wizard page control that keeps no profile state of its own and passes both the selected
 * profile and the profile list straight through to its UserProfilesView element.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.UI.UserProfile.WPF
{
    /// <summary>
    /// Interaction logic for SelectUserProfileWizardPageView.xaml
    /// </summary>
    public partial class SelectUserProfileWizardPageView : UserControl, IWizardControl
    {
        public SelectUserProfileWizardPageView()
        {
            // Must run first, since it builds UserProfilesView, which both properties read and
            // write.
            InitializeComponent();
        }

        public IUserProfile UserProfile
        {
            get => UserProfilesView.UserProfile;

            set => UserProfilesView.UserProfile = value;
        }

        public List<IUserProfile> UserProfiles
        {
            get => UserProfilesView.UserProfiles;

            set => UserProfilesView.UserProfiles = value;
        }

        #region IWizardControl
        /// <summary>
        /// Releases nothing; the page's profile data lives in UserProfilesView.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

    }
}
