using System;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// A project's card in the manager's projects list.
    /// </summary>
    public interface IProjectCardViewModel : IDisposable
    {
        IProject Project { get; }

        string Name { get; }

        int TotalWordCount { get; }

        bool IsMenuOpened { get; set; }

        IProjectDetailViewModel ProjectDetailViewModel { get; }
    }
}
