/*
 * Code-behind for the WPF profile-selection step. Both properties pass straight through to the
 * embedded profiles control, so the page fills it with the profile list and current profile, and
 * reads the list and selection back on finish.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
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
            InitializeComponent();
        }

        public List<IUserProfile> UserProfiles
        {
            get { return userProfilesControl.Profiles;  }
            set { userProfilesControl.Profiles = value; }
        }

        public IUserProfile UserProfile
        {
            get { return userProfilesControl.SelectedProfile; }
            set { userProfilesControl.SelectedProfile = value; }
        }

        /// <summary>
        /// Nothing to release, so disposal is empty.
        /// </summary>
        public void Dispose() { }
    }
}
