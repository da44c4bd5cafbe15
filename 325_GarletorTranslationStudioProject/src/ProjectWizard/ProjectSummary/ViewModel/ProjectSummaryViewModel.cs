using System.Linq.Expressions;
using Garletor.Desktop.Platform.Controls.Summary;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectSummary.ViewModel
{
    /// <seealso cref="Garletor.Desktop.Platform.MVVM.ViewModelBase" />
    public class ProjectSummaryViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectSummaryViewModel"/> class.
        /// </summary>
        /// <param name="wizardData">The wizard data.</param>
        public ProjectSummaryViewModel(ISummaryData wizardData)
        {
            // The summary content comes from the wizard data passed in once, when this view model
            // is created.
            SummaryViewModel = new SummaryViewModel(wizardData);
        }

        /// <summary>
        /// Gets or sets the summary view model.
        /// </summary>
        public SummaryViewModel SummaryViewModel
        {
            // Going through the base class Get and Set lets bindings be notified when the summary
            // view model is replaced.
            get => Get<SummaryViewModel>(() => SummaryViewModel);
            set => Set(() => SummaryViewModel, value);
        }
    }
}
