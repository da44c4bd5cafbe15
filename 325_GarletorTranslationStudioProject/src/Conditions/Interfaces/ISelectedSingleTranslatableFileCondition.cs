using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces
{
    /// <summary>
    /// True when one translatable file of a local project that is not in place is selected.
    /// </summary>
    public interface ISelectedSingleTranslatableFileCondition : ISelectedFileCondition
    {
    }
}
