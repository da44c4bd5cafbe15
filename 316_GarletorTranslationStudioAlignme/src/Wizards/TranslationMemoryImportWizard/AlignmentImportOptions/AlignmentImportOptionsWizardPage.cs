/*
 * Wizard page that hosts the alignment import options view and uses its view model's validation
 * state to decide whether the user may proceed. OnInit creates the view model over the shared
 * import wizard data and hooks its ErrorsChanged event. Each OnShow refreshes the view model once
 * a language direction exists. Dispose releases the view and unhooks the handler.
 */
using System.ComponentModel;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard.AlignmentImportOptions
{
    class AlignmentImportOptionsWizardPage : AbstractInternalWizardPage<TranslationMemoryImportWizardData>
    {
        private readonly AlignmentImportOptionsView _alignmentImportOptionsView;
        private AlignmentImportOptionsViewModel _alignmentImportOptionsViewModel;

        public AlignmentImportOptionsWizardPage()
        {
            Required = true;
            _alignmentImportOptionsView = new AlignmentImportOptionsView();
            // The page is mandatory and starts with Next disabled; validation changes later toggle
            // only CanFinish.
            CanNext = false;
        }

        protected override void OnInit(IWizardPageSite<TranslationMemoryImportWizardData> site)
        {
            base.OnInit(site);

            _alignmentImportOptionsViewModel = new AlignmentImportOptionsViewModel(site.Data,
                new FieldDialogCreator());

            _alignmentImportOptionsView.DataContext = _alignmentImportOptionsViewModel;
            _alignmentImportOptionsViewModel.ErrorsChanged += ErrorsChanged;
        }

        private void ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            // CanFinish goes false only for an error change on AlignmentQuality while errors
            // remain. Any other notification, including one for a different property, turns it
            // back on.
            if (e.PropertyName == "AlignmentQuality" && _alignmentImportOptionsViewModel.HasErrors)
            {
                CanFinish = false;
            }
            else
            {
                CanFinish = true;
            }
        }

        public override void Dispose()
        {
            _alignmentImportOptionsView?.Dispose();
            _alignmentImportOptionsViewModel.ErrorsChanged -= ErrorsChanged;
            _alignmentImportOptionsViewModel = null;
        }

        public override IWizardControl GetControl()
        {
            return _alignmentImportOptionsView;
        }

        public override bool OnNext()
        {
            // Next is refused while the view model holds any validation error.
            return !_alignmentImportOptionsViewModel.HasErrors;
        }

        public override void OnShow(bool first, bool back)
        {
            UpdateSettings();
        }

        public void UpdateSettings()
        {
            // Refresh reads the memory's field definitions through the direction, so it is skipped
            // until a direction is chosen.
            if (Site.Data.TmLanguageDirection != null)
            {
                _alignmentImportOptionsViewModel.Refresh();
            }
        }
    }
}
