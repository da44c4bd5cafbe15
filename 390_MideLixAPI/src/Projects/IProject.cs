using System.Collections.Generic;
using MideLix.API.ProjectManagement;

namespace MideLix.API.Projects
{
    /// <summary>
    /// A project of the program as an add-on package sees it: its general information and its files.
    /// </summary>
    public interface IProject
    {
        IProjectInfo ProjectInfo { get; }

        IEnumerable<IProjectFile> Files { get; }
    }
}
