using System;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// The project details' folder structure expander.
    /// </summary>
    public interface IManagerFolderStructureViewModel : IDisposable
    {
    }
}
