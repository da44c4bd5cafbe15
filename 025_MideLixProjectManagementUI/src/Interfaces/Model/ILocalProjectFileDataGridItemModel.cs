using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Interfaces.Model
{
    /// <summary>
    /// A local project's files list row, with the file's role and size.
    /// </summary>
    public interface ILocalProjectFileDataGridItemModel : IProjectFileDataGridItemModel
    {
        FileRole Role { get; }

        long Size { get; }
    }
}
