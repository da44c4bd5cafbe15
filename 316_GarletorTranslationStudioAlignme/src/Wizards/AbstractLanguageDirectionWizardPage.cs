/*
 * Wizard page base that lets the user pick one language direction of the translation memory held
 * in the shared wizard data. OnInit builds the grid control. OnShow fills the grid from the
 * memory's supported directions unless the user arrived by going back. OnNext writes the chosen
 * pair back through SetTmLanguageDirection.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards
{
    abstract class AbstractLanguageDirectionWizardPage<TWizardData> : AbstractInternalWizardPage<TWizardData>
        where TWizardData : TranslationMemoryData
    {
        private LanguageDirectionGridControl _control;

        public override IWizardControl GetControl()
        {
            return _control;
        }

        public override void OnShow(bool first, bool back)
        {
            // Going back keeps whatever the user last picked. A forward visit repopulates the grid
            // and needs TmLanguageDirection to be set already, since its pair becomes the initial
            // selection.
            if (!back)
            {
                _control.LanguageDirections = Site.Data.TranslationMemory.SupportedLanguageDirections.ToArray();
                // Select the language direction for the TM.
                _control.SelectedLanguageDirection = Site.Data.TmLanguageDirection.LanguagePair;
            }
        }

        public override bool OnNext()
        {
            // With no selection the page shows an error and returns false, so the wizard stays on
            // this page.
            if (_control.SelectedLanguageDirection != null)
            {
                Site.Data.SetTmLanguageDirection(_control.SelectedLanguageDirection);
                return true;
            }
            else
            {
                GlobalServices.MessageService.ShowError(StringResources.AlignmentDocumentsWizard_NoTMLanguageDirectionSelected);
            }

            return false;
        }

        public override void Dispose()
        {
            _control?.Dispose();
        }

        public override bool Available
        {
            // True when a memory is set and it lists at least one supported direction; assigning
            // the value throws.
            get => TmHasMultipleLanguageDirections;
            set => throw new System.NotSupportedException();
        }

        protected override void OnInit(IWizardPageSite<TWizardData> site)
        {
            base.OnInit(site);

            _control = new LanguageDirectionGridControl();
        }

        private bool TmHasMultipleLanguageDirections
        {
            get
            {
                return Site?.Data.TranslationMemory != null && Site.Data.TranslationMemory.SupportedLanguageDirections.Any();
            }
        }
    }
}
