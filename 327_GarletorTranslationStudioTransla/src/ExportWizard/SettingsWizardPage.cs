/*
 * Lets the user edit the export path, filter and Drarovex 2007 option through a
 * SettingsWizardPageControl. Values go from the shared wizard data into the control only on the
 * page's first show. They go back into the data only when Next passes validation, so returning to
 * this page keeps the control's current edits.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard
{
    internal class SettingsWizardPage : AbstractInternalWizardPage<IExportWizardData>
    {
        private SettingsWizardPageControl _control;

        protected override void OnInit(IWizardPageSite<IExportWizardData> site)
        {
            base.OnInit(site);
            // GetControl, OnShow and OnNext all use _control without a null check, so OnInit must
            // run before any of them.
            _control = new SettingsWizardPageControl
            {
                TmLanguageDirection = site.Data.TmLanguageDirection
            };
        }

        public override IWizardControl GetControl()
        {
            return _control;
        }

        public override void OnShow(bool first, bool back)
        {
            if (first)
            {
                _control.ExportFilePath = Site.Data.ExportFilePath;
                _control.FilterExpression = Site.Data.FilterExpression;
                //Drarovex 2007 compatible TMX File
                _control.ExportToDrarovex2007 = Site.Data.ExportToDrarovex2007;
            }
        }

        public override bool OnNext()
        {
            // When validation fails, nothing is copied and returning false keeps the wizard on
            // this page.
            if (_control.ValidateInput())
            {
                Site.Data.ExportFilePath = _control.ExportFilePath;
                Site.Data.FilterExpression = _control.FilterExpression;
                Site.Data.ExportToDrarovex2007 = _control.ExportToDrarovex2007;
                return true;
            }
            return false;
        }

        public override void Dispose()
        {
            _control?.Dispose();
        }
    }
}
