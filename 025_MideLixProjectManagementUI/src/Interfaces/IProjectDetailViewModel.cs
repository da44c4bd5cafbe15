using System;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// The details of a project the manager shows in its tab.
    /// </summary>
    public interface IProjectDetailViewModel : IDisposable
    {
        IProject Project { get; }

        string Name { get; }

        void Load();
    }
}
