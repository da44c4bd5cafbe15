/*
 * A wizard page lets the user choose the files to import. It stores them in the wizard data and
 * lets the wizard move on only when at least one file was chosen. The control is created in
 * OnInit, so GetControl and OnNext depend on initialization having run first.
 */
namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
    using Garletor.Desktop.Platform.Services;
    using Garletor.Desktop.Platform.Wizard;
    using Garletor.Desktop.Platform.Wizard.Interfaces;
    using Garletor.TranslationStudio.Api.TranslationMemoryManager;

    internal class SelectFilesWizardPage : AbstractInternalWizardPage<IImportWizardData>
    {
        private SelectFilesWizardPageControl _control;

        public SelectFilesWizardPage()
            : base()
        {
        }

        protected override void OnInit(IWizardPageSite<IImportWizardData> site)
        {
            base.OnInit(site);
            _control = new SelectFilesWizardPageControl();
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
            var files = _control.ImportFiles;
            // An empty selection shows an error and returns false, which keeps the wizard on this
            // page and leaves ImportFiles unchanged.
            if (files.Length == 0)
            {
                GlobalServices.MessageService.ShowError(StringResources.TranslationMemoryImportWizard_SelectFilesPage_NoFilesError);
                return false;
            }

            // This is the ImportFiles array that TmxOptionsWizardPage.Available searches for TMX
            // files.
            Site.Data.ImportFiles = files;

            return true;
        }

        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
            }
        }
    }
}
