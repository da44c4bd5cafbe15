using System.ComponentModel;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using LP = Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard
{
    /// <summary>
    /// Wizard page used to select server-based translation memory language directions.
    /// </summary>
    internal class LanguageDirectionsWizardPage : AbstractInternalWizardPage<ServerBasedTranslationMemoryWizardData>
    {
        private SelectLanguageDirectionsControl _control;
        /// <summary>
        /// Set when the template changes, so the next show reloads the language pairs from it.
        /// </summary>
        private bool _templateTranslationMemoryChanged;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LanguageDirectionsWizardPage()
        {
        }

        /// <summary>
        /// Initializer
        /// </summary>
        /// <param name="site">Wizard page site</param>
        protected override void OnInit(IWizardPageSite<ServerBasedTranslationMemoryWizardData> site)
        {
            base.OnInit(site);

            _control = new SelectLanguageDirectionsControl();

            // when the wizard is used to create tms for project language directions,
            // this wizardControl is raised twice and hence this event is subscribed twice,
            // plus the first time site.Date turns out to be null, so check
            if (site.Data != null)
            {
                site.Data.PropertyChanged += sbtmWizardData_PropertyChanged; 
            }
        }

        #region Methods
        private void sbtmWizardData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TemplateTranslationMemory")
            {
                _templateTranslationMemoryChanged = true;
            }
        }
        #endregion

        #region IWizardPage Members
        /// <summary>
        /// Called by the wizard API to retrieve the associated user control object
        /// </summary>
        /// <returns>User control to display in the wizard</returns>
        public override IWizardControl GetControl()
        {
            return _control;
        }

        /// <summary>
        /// Called by the wizard API just before the page is shown (or made visible) in the wizard
        /// </summary>
        /// <param name="first">True if this is the first time the user is seeing this page</param>
        /// <param name="back">True if the user has pressed the 'back' button to go back to view this page again</param>
        public override void OnShow(bool first, bool back)
        {
            // Setting Data refills the grid and replaces the user's selection, so this happens
            // only on first show or after a template change.
            if (first || _templateTranslationMemoryChanged)
            {
                _control.Data = Site.Data;
                _templateTranslationMemoryChanged = false;
            }
        }

        /// <summary>
        /// Called by the wizard API when the user clicks the 'next' button.
        /// </summary>
        public override bool OnNext()
        {
            if (!_control.ValidateChildren())
            {
                return false;
            }

            // Written only after validation, so the next pages see valid directions.
            Site.Data.TranslationMemoryLanguageDirections = _control.LanguageDirections;
            return true;
        }
        #endregion
        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
            }
        }
    }
}
