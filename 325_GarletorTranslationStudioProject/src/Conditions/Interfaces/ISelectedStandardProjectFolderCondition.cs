using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces
{
    /// <summary>
    /// True when a standard folder of the current project, which is not in place, is selected in the folder tree.
    /// </summary>
    public interface ISelectedStandardProjectFolderCondition : ICondition
    {
    }
}
