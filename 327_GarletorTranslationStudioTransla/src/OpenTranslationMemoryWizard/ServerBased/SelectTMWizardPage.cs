/*
 * Wizard page that lets the user browse a server for a translation memory and stores the choice in
 * the shared wizard data. OnInit must run before GetControl, since it creates the browser control
 * and hands it the connection service already held in the data. OnNext copies the first selected
 * memory and a matching language direction into the data, and only then lets the wizard move on.
 */
using System.Linq;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser;

namespace Garletor.TranslationStudio.TranslationMemoryManager.OpenTranslationMemoryWizard.ServerBased
{
    internal class SelectTmWizardPage : AbstractInternalWizardPage<OpenServerBasedTmWizardData>
    {
        private ServerTmBrowserControl _control;

        public SelectTmWizardPage() { }

        protected override void OnInit(IWizardPageSite<OpenServerBasedTmWizardData> site)
        {
            base.OnInit(site);

            _control = new ServerTmBrowserControl();
            _control.ServerConnectionService = Site.Data.ServerConnectionService;
        }

        public override IWizardControl GetControl()
        {
            return _control;
        }

        public override void OnShow(bool first, bool back)
        {
        }

        public override bool OnNext()
        {
            // The page stays open when the control's child validation fails.
            if (!_control.ValidateChildren())
                return false;

            Site.Data.SelectedTranslationMemory = _control.SelectedTranslationMemoryList.FirstOrDefault();

            var languagePair = _control.SelectedLanguageDirection;

            // If the user picked no direction, the memory's first language direction becomes the
            // default pair.
            if (languagePair == null)
            {
                var defaultLanguageDirection = Site.Data.SelectedTranslationMemory.LanguageDirections.FirstOrDefault();
                // ReSharper disable once PossibleNullReferenceException
                languagePair = new LanguagePlatform.Core.LanguagePair(defaultLanguageDirection.SourceLanguage, defaultLanguageDirection.TargetLanguage);
            }

            // The direction is looked up by source and target culture names, so the stored object
            // comes from the memory's own direction list.
            Site.Data.SelectedLanguageDirection =
                Site.Data.SelectedTranslationMemory.LanguageDirections.GetLanguageDirection(
                    languagePair.SourceCulture.Name, languagePair.TargetCulture.Name);

            return true;
        }

        public override void Dispose()
        {
            // Null-conditional because the control exists only after OnInit has run.
            _control?.Dispose();
        }
    }
}
