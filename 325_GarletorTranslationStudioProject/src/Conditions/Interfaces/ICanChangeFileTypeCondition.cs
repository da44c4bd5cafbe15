using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces
{
    /// <summary>
    /// True when the file type of the selected file can be changed.
    /// </summary>
    public interface ICanChangeFileTypeCondition : ISelectedFileCondition
    {
    }
}
