/*
 * Contract for building file grid item models from project files, with the language kept as
 * settable state on the factory.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IFileDataGridItemFactory
    {
        Language Language { get; set; }

        IFileDataGridItemModel CreateFileListItem(IProjectFile projectFile);
    }
}
