using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces
{
    /// <summary>
    /// True when the selected files can be opened for editing, or one of them is a target file of a locally executable manual task.
    /// </summary>
    public interface ISelectedEditableTranslatableFileCondition : ISelectedFileCondition
    {
    }
}
