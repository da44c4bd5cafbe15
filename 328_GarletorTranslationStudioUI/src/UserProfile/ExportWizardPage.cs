using System;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.UI.UserProfile.WPF;

namespace Garletor.TranslationStudio.UI.UserProfile
{    
    /// <summary>
    /// Wizard page for User Profile wizard used to export settings.
    /// </summary>
    internal class ExportWizardPage : AbstractFinalWizardPage<IUserProfileWizardData>
    {
        #region Private members

        private ExportWizardPageView _control;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ExportWizardPage()
        {
        }

        /// <summary>
        /// An overriden non-abstract method invoked when the wizard page is initialized.
        /// </summary>
        /// <param name="site">the wizard page's site object</param>
        protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
        {
            base.OnInit(site);
            // Created here, so GetControl returns null until the wizard has initialized the page.
            _control = new ExportWizardPageView();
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
                // Shown only for Export, the one action that writes a new profile file.
                return Site.Data.Action == UserProfileAction.Export;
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
                // Whenever the page is shown it cannot be skipped.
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
            // Filled from the data only on the first showing. Afterwards the user's entries
            // survive leaving the page and coming back, even through the action page.
            if (first)
            {
                _control.ExportFilePath = Site.Data.ExportFilePath;
                _control.UserProfileName = Site.Data.UserProfileName;
                _control.UserProfileDescription = Site.Data.UserProfileDescription;
            }
        }
        
        /// <summary>
        /// Invoked when the wizard page performs a full wizard execution.
        /// Allows stopping the execution.
        /// </summary>
        /// <returns>false stops the wizard from executing</returns>
        public override bool OnFinish()
        {
            // Validation can ask questions and creates the target file. The data is updated only
            // when it passes.
            if (_control.ValidateInput())
            {
                Site.Data.ExportFilePath = _control.ExportFilePath;
                Site.Data.UserProfileName = _control.UserProfileName;
                Site.Data.UserProfileDescription = _control.UserProfileDescription;
                return true;
            }

            return false;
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
