/*
 * Wizard page that lets the user choose one language direction of the server-based translation
 * memory picked earlier, showing translation unit counts. The control is created in OnInit, so
 * OnInit must run before GetControl or OnShow. It is loaded from the shared wizard data when the
 * page is shown, and the choice is written back to that data on Next.
 */
using System.Windows.Forms;

using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Common.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager.OpenTranslationMemoryWizard.ServerBased
{
    internal class SelectTmLanguageDirectionPage : AbstractInternalWizardPage<OpenServerBasedTmWizardData>
    {
        private LanguageDirectionWithCountsControl _control;

        public SelectTmLanguageDirectionPage()
        {
        }

        protected override void OnInit(IWizardPageSite<OpenServerBasedTmWizardData> site)
        {
            base.OnInit(site);
            _control = new LanguageDirectionWithCountsControl { ShowTranslationUnitColumn = true };
        }

        public override Control GetControl()
        {
            return _control;
        }

        public override void OnShow(bool first, bool back)
        {
            // Reloads on first display or when arriving forward; returning via Back keeps the
            // control's current state without fetching again.
            if (first || !back)
            {
                // this may took a while as tm info are retrieved from server
                _control.TranslationMemory = Site.Data.SelectedTranslationMemory;
            }
        }

        public override bool OnNext()
        {
            if (!_control.ValidateChildren())
            {
                return false;
            }

            // With no selection the page still advances and leaves any earlier
            // SelectedLanguageDirection unchanged.
            if (_control.SelectedLanguageDirection != null)
            {
                // Stores the memory's own direction object, matched by source and target culture,
                // not the control's item.
                Site.Data.SelectedLanguageDirection = Site.Data.SelectedTranslationMemory.LanguageDirections.
                    GetLanguageDirection(_control.SelectedLanguageDirection.SourceCulture,
                        _control.SelectedLanguageDirection.TargetCulture);
            }

            return true;
        }

        public override void Dispose()
        {
            // The control is null if the page is disposed before OnInit ran.
            if (_control != null)
            {
                _control.Dispose();
            }
        }
    }
}
