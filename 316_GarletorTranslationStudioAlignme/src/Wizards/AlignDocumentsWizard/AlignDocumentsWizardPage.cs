/*
 * Wizard page where the user picks a translation memory and the source and target documents to
 * align. Choices reach the shared AlignmentDocumentsWizardData through UpdateSiteData. It runs
 * whenever the control reports a memory change and again when Next passes the control's
 * validation.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.AlignDocumentsWizard
{
    internal class AlignDocumentsWizardPage : AbstractInternalWizardPage<AlignmentDocumentsWizardData>
    {
        private AlignDocumentsWizardControl _control;

        protected override void OnInit(IWizardPageSite<AlignmentDocumentsWizardData> site)
        {
            base.OnInit(site);

            _control = new AlignDocumentsWizardControl(Site.Data.OpenSettings);

            _control.TranslationMemoryValueChanged += ControlOnTranslationMemoryValueChanged;
        }

        private void ControlOnTranslationMemoryValueChanged(object sender, System.EventArgs eventArgs)
        {
            // The data is updated before UpdatePageState so the wizard re-evaluates its page state
            // against the newly chosen memory.
            UpdateSiteData();
            Site.UpdatePageState();
        }

        public override void Dispose()
        {
            _control?.Dispose();
        }

        public override IWizardControl GetControl()
        {
            return _control;
        }

        public override bool OnNext()
        {
            if (_control.ValidateInput())
            {
                UpdateSiteData();
                return true;
            }

            return false;
        }

        private void UpdateSiteData()
        {
            if (_control.TranslationMemory != null)
            {
                Site.Data.SetTranslationMemory(_control.TranslationMemory);
                // The first supported direction replaces whatever SetTranslationMemory chose, and
                // indexing it needs the memory to report at least one direction.
                Site.Data.SetTmLanguageDirection(_control.TranslationMemory.SupportedLanguageDirections[0]);
            }
            else
            {
                // With no memory selected, both the memory and its direction are cleared, though
                // the file paths below are still copied.
                Site.Data.UnSetTranslationMemory();
            }

            Site.Data.SourceFilePath = _control.SourceFilePath;
            Site.Data.TargetFilePath = _control.TargetFilePath;
        }

        public override void OnShow(bool first, bool back)
        {
            if (!first)
            {
                // Later visits resync the control from the memory behind the stored direction,
                // which must be non-null by then.
                _control.TranslationMemory = Site.Data.TmLanguageDirection.TranslationMemory;
            }
        }
    }
}
