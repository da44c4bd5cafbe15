using System.Collections.Generic;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// The manager view's projects list.
    /// </summary>
    public interface IProjectsManagerViewViewModel
    {
        List<IProjectCardViewModel> AllProjects { get; set; }

        void LoadProjects();
    }
}
