using System;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.UI.UserProfile.WPF;

namespace Garletor.TranslationStudio.UI.UserProfile
{    
    /// <summary>
    /// Wizard page for User Profile wizard used to choose desired User Profile.
    /// </summary>
    internal class SelectUserProfileWizardPage : AbstractFinalWizardPage<IUserProfileWizardData>
    {
        #region Private members

        private SelectUserProfileWizardPageView _control;
        #endregion

        public SelectUserProfileWizardPage()
        {
        }

        protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
        {
            base.OnInit(site);
            // Created here, so GetControl returns null until the wizard has initialized the page.
            _control = new SelectUserProfileWizardPageView();
        }

        #region IWizardPage implementation
        /// <summary>
        /// Returns the wizard page's control.
        /// </summary>
        /// <returns>the wizard page's control</returns>
        public override IWizardControl GetControl()
        {
            return _control;
        }
        #endregion
        
        #region IWizardControl implementation
        /// <summary>
        /// Is true if the wizard page is available (i.e. shown) dependent on current state.
        /// </summary>
        public override bool Available
        {
            get
            {
                // Shown only for Change, as the last page on that path, after the backup page.
                return Site.Data.Action == UserProfileAction.Change;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Is true if the wizard page is required (i.e. should not be skipped) dependent on current state.
        /// </summary>
        public override bool Required
        {
            get
            {
                return Available;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
        #endregion
        
        #region IWizardEvents implementation
        /// <summary>
        /// Invoked when the wizard page is shown.
        /// </summary>
        /// <param name="first">True if it is the first time it has been shown</param>
        /// <param name="back">True if it is shown in a backward direction (i.e. OnBack was used)</param>
        public override void OnShow(bool first, bool back)
        {
            // Only the first showing loads the profiles and the selection. Later showings keep
            // whatever the user picked or edited.
            if (first)
            {
                _control.UserProfiles = Site.Data.UserProfiles;
                _control.UserProfile = Site.Data.CurrentUserProfile;
            }
        }
        
        /// <summary>
        /// Invoked when the wizard page performs a full wizard execution.
        /// Allows stopping the execution.
        /// </summary>
        /// <returns>false stops the wizard from executing</returns>
        public override bool OnFinish()
        {
            // There is no validation. Whatever profile and list the control holds go back into the
            // data, which applies them on finish through UpdateUserProfiles.
            Site.Data.CurrentUserProfile = _control.UserProfile;
            Site.Data.UserProfiles = _control.UserProfiles;
            return true;
        }
        #endregion
        
        /// <summary>
        /// Called to clean up resources.
        /// </summary>
        public override void Dispose()
        {
            // Null when OnInit never ran.
            _control?.Dispose();
        }
    }
}
