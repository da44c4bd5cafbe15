/*
 * Wizard page of the alignment wizard where the user picks or creates a translation memory, and
 * the choice moves into the shared wizard data. OnInit builds the control. OnShow refills it on
 * later showings. OnNext copies the validated memory, its first language direction and the output
 * settings back into the data.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Desktop.Platform.PluginManagement;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
    class AddCreateTMWizardPage : AbstractInternalWizardPage<IAlignmentWizardData>
    {
        private AddCreateTranslationMemoryControl _control = null;

        public override IWizardControl GetControl()
		{
			return _control;
		}

        protected override void OnInit(IWizardPageSite<IAlignmentWizardData> site)
        {
            base.OnInit(site);
            _control = new AddCreateTranslationMemoryControl(StudioPluginManager.Resolve<ILogger<AddCreateTranslationMemoryControl>>());
        }

        public override void OnShow(bool first, bool back)
        {
            // On the first showing the control keeps its own initial state; only on later showings
            // is the stored memory pushed back into it.
            if (!first)
            {
                _control.TranslationMemory = Site.Data.TmLanguageDirection.TranslationMemory;
            }
        }

        public override bool OnNext()
        {
            bool result = _control.ValidateInput();
		    if(result)
		    {
                Site.Data.SetTranslationMemory(_control.TranslationMemory);
			    Site.Data.SetTmLanguageDirection(_control.TranslationMemory.SupportedLanguageDirections[0]);

				Site.Data.AlignmentOutputFolder = _control.AlignmentOutputFolder;
				Site.Data.GenerateAlignmentFiles = _control.GenerateAlignmentFiles;
			}
            return result;
        }

        public override void Dispose()
        {
            // OnInit may never have run, so the control can still be null here.
            if (_control != null)
            {
                _control.Dispose();
            }
        }
    }
}
