using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    /// <summary>
    /// Picks the factory of a project's files list rows.
    /// </summary>
    public interface IProjectDataGridItemFactoryStrategy
    {
        IFileDataGridItemFactory CreateDataGridItemFactory(IProject project);
    }
}
