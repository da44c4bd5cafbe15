using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard
{
    /// <summary>
    /// Wizard page used to specify server-based language resource group properties.
    /// </summary>
    internal class LanguageResourceWizardPage : AbstractInternalWizardPage<ServerBasedTranslationMemoryWizardData>
    {
        private ServerBasedLanguageResourceControl _control;
        private bool _templateChanged;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LanguageResourceWizardPage()
        {
            // Language resources are optional.
            Required = false;
        }

        /// <summary>
        /// Initializer
        /// </summary>
        /// <param name="site">Wizard page site</param>
        protected override void OnInit(IWizardPageSite<ServerBasedTranslationMemoryWizardData> site)
        {
            base.OnInit(site);

            _control = new ServerBasedLanguageResourceControl()
            {
                BackColor = SystemColors.Window
            };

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
                _templateChanged = true;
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
            // Server and template are pushed only on forward visits, so the user's edits survive
            // Back.
            if (!back)
            {
                _control.TranslationProviderServer = Site.Data.TranslationProviderServer;
                if (first || _templateChanged)
                {
                    _control.Template = Site.Data.LanguageResourcesTemplate;
                }
            }

            // Runs on every show, including Back, because the language pairs may have changed on
            // the previous page.
            if (Site.Data.TranslationMemoryLanguageDirections.Length > 0)
            {
                _control.AvailableLanguages = LanguagePlatformUtilities.GetSourceLanguages(Site.Data.TranslationMemoryLanguageDirections);
                // With only one source language there is nothing to choose, so the selector is
                // read-only.
                _control.LanguageReadOnly = _control.AvailableLanguages.Length < 2;
                // The default language is reset to the first pair's source when it is unset or no
                // longer among the chosen directions.
                if (_control.DefaultLanguage == null ||
                    Site.Data.TranslationMemoryLanguageDirections.FirstOrDefault(ld => ld.SourceCulture.Equals(_control.DefaultLanguage.CultureInfo)) == null)
                {
                    _control.DefaultLanguage = new Language(Site.Data.TranslationMemoryLanguageDirections[0].SourceCulture.Name);
                }
            }
        }

        /// <summary>
        /// Called by the wizard API when the user clicks the 'next' button.
        /// </summary>
        public override bool OnNext()
        {
            Site.Data.LanguageResourcesTemplate = _control.Template;
            return true;
        }
        /// <summary>
        /// Called by the wizard API when the user clicks the 'back' button.
        /// </summary>
        public override bool OnBack()
        {
            // Also saved on Back, so edits are kept when the user returns.
            Site.Data.LanguageResourcesTemplate = _control.Template;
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
