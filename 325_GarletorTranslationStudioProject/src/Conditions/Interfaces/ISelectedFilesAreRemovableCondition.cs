using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces
{
    /// <summary>
    /// True when the selected files can be removed from their project.
    /// </summary>
    public interface ISelectedFilesAreRemovableCondition : ISelectedFileCondition
    {
    }
}
