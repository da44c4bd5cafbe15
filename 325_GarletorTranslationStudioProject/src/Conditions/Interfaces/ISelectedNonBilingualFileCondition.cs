using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces
{
    /// <summary>
    /// True when the selected files are not bilingual documents.
    /// </summary>
    public interface ISelectedNonBilingualFileCondition : ISelectedFileCondition
    {
    }
}
