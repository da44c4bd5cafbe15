/*
 * Builds the file-assignment action for a phase, project and set of files, forwarding them
 * unchanged together with the event aggregator and project server assignment service given at
 * construction. Each Build call returns a new AssignFileAction, so one builder instance can serve
 * any number of selections.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
    public class AssignFileActionBuilder : IFileActionBuilder
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IProjectServerAssignmentService _projectServerAssignmentService;

        public AssignFileActionBuilder(IEventAggregator eventAggregator, IProjectServerAssignmentService projectServerAssignmentService)
        {
            _eventAggregator = eventAggregator;
            _projectServerAssignmentService = projectServerAssignmentService;
        }

        public IAction Build(string phase, IProject project, IProjectFile[] projectFiles)
        {
            return new AssignFileAction(phase, project, projectFiles, _eventAggregator, _projectServerAssignmentService);
        }
    }
}
