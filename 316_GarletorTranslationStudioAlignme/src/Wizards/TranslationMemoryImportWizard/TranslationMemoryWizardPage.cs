/*
 * Import wizard page where the user chooses the translation memory to import into. UpdateSiteData
 * writes the choice to the shared TranslationMemoryImportWizardData when the control reports a
 * change and again when Next passes validation. Clearing the choice unsets both the memory and its
 * language direction.
 */
using System;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard
{
    class TranslationMemoryWizardPage : AbstractInternalWizardPage<TranslationMemoryImportWizardData>
    {
        private SelectTranslationMemoryControl _control;

        protected override void OnInit(IWizardPageSite<TranslationMemoryImportWizardData> site)
        {
            base.OnInit(site);

            // A memory already held in the data, from an earlier run of these pages, is
            // preselected in the new control.
            _control = new SelectTranslationMemoryControl();

            // Select the previously selected TM.
            if (Site.Data.TranslationMemory != null) _control.SetTranslationMemory(Site.Data.TranslationMemory);

            _control.TranslationMemoryValueChanged += ControlOnTranslationMemoryValueChanged;
        }

        public override void Dispose()
        {
            if (_control != null) _control.Dispose();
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
                // Indexing the first supported direction needs the memory to report at least one.
                // That direction replaces the one SetTranslationMemory picked, and the options
                // page later reads field definitions through it.
                Site.Data.SetTmLanguageDirection(_control.TranslationMemory.SupportedLanguageDirections[0]);
            }
            else
            {
                Site.Data.UnSetTranslationMemory();
            }
        }

        public override void OnShow(bool first, bool back)
        {
            // The first show relies on the preselection made in OnInit. Later shows resync from
            // the stored direction, which must be set by then.
            if (!first)
            {
                _control.SetTranslationMemory(Site.Data.TmLanguageDirection.TranslationMemory);
            }
        }

        private void ControlOnTranslationMemoryValueChanged(object sender, EventArgs e)
        {
            UpdateSiteData();
            // Data is updated before UpdatePageState so the wizard re-evaluates its pages against
            // the new choice.
            Site.UpdatePageState();
        }
    }
}
