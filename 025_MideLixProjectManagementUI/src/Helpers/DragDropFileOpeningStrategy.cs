using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <summary>
    /// Opens the files dropped on the manager's projects list as projects, through the program's open project
    /// services (which refuse a file that is no project file); the project given back is the last one opened.
    /// </summary>
    public class DragDropFileOpeningStrategy : IDragDropFileOpeningStrategy
    {
        private readonly IOpenProjectServices _openProjectServices;

        public DragDropFileOpeningStrategy(IOpenProjectServices openProjectServices)
        {
            _openProjectServices = openProjectServices;
        }

        public void Open(string[] files, out IProject project)
        {
            project = null;
            foreach (var file in files)
            {
                _openProjectServices.OpenSpecificProject(file, out var opened);
                project = opened ?? project;
            }
        }
    }
}
