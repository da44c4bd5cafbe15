/*
 * Read-only view of one file grid row: its name, file type image, project file, language display
 * name and flag.
 */
using System.Drawing;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Model
{
    public interface IFileDataGridItemModel
    {
        string Name { get; }

        Bitmap FileTypeImage { get; }

        IProjectFile ProjectFile { get; }

        string LanguageDisplayName { get; }

        Image LanguageFlag { get; }
    }
}
