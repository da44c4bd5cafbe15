/*
 * Wraps the summary data in a SummaryViewModel for the summary view. It also exposes a fixed
 * data-load error text and a flag that SummaryWizardPage sets when finishing is refused. Both
 * properties are stored through ViewModelBase's Get and Set.
 */
using Garletor.Desktop.Platform.Controls.Summary;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary.ViewModel
{
    public class ProjectSummaryViewModel : ViewModelBase
    {
        public ProjectSummaryViewModel(ISummaryData projectWizardData)
        {
            SummaryViewModel = new SummaryViewModel(projectWizardData);
        }

        public string GenericErrorMessage => StringResources.GeneralPage_DataLoadError;

        public SummaryViewModel SummaryViewModel
        {
            get => Get(() => SummaryViewModel);
            set => Set(() => SummaryViewModel, value);
        }

        /// <summary>
        /// Set to true by the wizard page when the user is not logged in; nothing here resets it.
        /// </summary>
        public bool ShowTimedErrorMessage
        {
            get => Get(() => ShowTimedErrorMessage);
            set => Set(() => ShowTimedErrorMessage, value);
        }

    }
}
