/*
 * Hands out the two file action builders, creating each on first request from the services
 * injected at construction and returning that same instance on every later call. The assignment
 * builder gets the event aggregator and assignment service; the phase builder gets only the phases
 * service.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
    public class FileActionsBuildersRepository : IFileActionsBuildersRepository
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IProjectServerAssignmentService _projectServerAssignmentService;
        private readonly IProjectPhasesService _projectPhasesService;

        /// <summary>
        /// Null until the matching getter runs; after that each field holds the one builder this
        /// repository returns.
        /// </summary>
        private IFileActionBuilder _assignFileActionBuilder;
        private IFileActionBuilder _changePhaseActionBuilder;

        public FileActionsBuildersRepository(IEventAggregator eventAggregator, IProjectServerAssignmentService projectServerAssignmentService, IProjectPhasesService projectPhasesService)
        {
            _eventAggregator = eventAggregator;
            _projectServerAssignmentService = projectServerAssignmentService;
            _projectPhasesService = projectPhasesService;
        }
        public IFileActionBuilder GetAssignFileActionBuilder()
        {
            // Created on demand rather than in the constructor, so a builder that is never asked
            // for is never made.
            if (_assignFileActionBuilder == null)
            {
                _assignFileActionBuilder = new AssignFileActionBuilder(_eventAggregator, _projectServerAssignmentService);
            }
            return _assignFileActionBuilder;
        }

        public IFileActionBuilder GetChangePhaseActionBuilder()
        {
            if (_changePhaseActionBuilder == null)
            {
                _changePhaseActionBuilder = new ChangeFilePhaseActionBuilder(_projectPhasesService);
            }
            return _changePhaseActionBuilder;
        }
    }
}
