/*
 * Creates a new ChangeFilePhaseAction on each Build call, passing the phase, project and files
 * through unchanged along with the phases service injected at construction. The builder keeps no
 * other state, so one instance can be reused.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
    public class ChangeFilePhaseActionBuilder : IFileActionBuilder
    {
        private readonly IProjectPhasesService _projectPhasesService;
        public ChangeFilePhaseActionBuilder(IProjectPhasesService projectPhasesService)
        {
            _projectPhasesService = projectPhasesService;
        }

        public IAction Build(string phase, IProject project, IProjectFile[] projectFiles)
        {
            return new ChangeFilePhaseAction(phase, project, projectFiles, _projectPhasesService);
        }
    }
}
