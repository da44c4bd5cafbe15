using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// A project of the list was selected: its details open in a tab.
    /// </summary>
    public class OpenProjectDetailEvent
    {
        public OpenProjectDetailEvent(IProject selectedProject, IProjectDetailViewModel projectDetailViewModel)
        {
            SelectedProject = selectedProject;
            ProjectDetailViewModel = projectDetailViewModel;
        }

        public IProject SelectedProject { get; }

        public IProjectDetailViewModel ProjectDetailViewModel { get; }
    }
}
