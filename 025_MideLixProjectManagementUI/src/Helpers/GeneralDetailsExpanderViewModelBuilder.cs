/*
 * Builds the general details expander for a project from a project-level and a file-level details
 * view model. Both parts are created with the same project, event aggregator and details provider
 * strategy, then combined into one GeneralDetailsExpanderViewModel that is returned through its
 * interface.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Helpers
{
    public class GeneralDetailsExpanderViewModelBuilder : IGeneralDetailsExpanderViewModelBuilder
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IProjectDetailsProviderFactoryStrategy _detailsProviderFactoryStrategy;

        public GeneralDetailsExpanderViewModelBuilder(IEventAggregator eventAggregator, IProjectDetailsProviderFactoryStrategy projectDetailsProviderFactoryStrategy)
        {
            _eventAggregator = eventAggregator;
            _detailsProviderFactoryStrategy = projectDetailsProviderFactoryStrategy;
        }
        public IGeneralDetailsExpanderViewModel Build(IProject project)
        {
            // The project-level part is built first and passed first to the combined view model.
            // Both parts share the single strategy instance held by this builder.
            ProjectDetailsExpanderViewModel projectTaskExpanderViewModel = new ProjectDetailsExpanderViewModel(project, _eventAggregator, _detailsProviderFactoryStrategy);
            FileDetailsExpanderViewModel fileTaskExpanderViewModel = new FileDetailsExpanderViewModel(project, _eventAggregator, _detailsProviderFactoryStrategy);
            GeneralDetailsExpanderViewModel generalDetailsExpanderViewModel = new GeneralDetailsExpanderViewModel(projectTaskExpanderViewModel, fileTaskExpanderViewModel);
            return generalDetailsExpanderViewModel;
        }
    }
}
