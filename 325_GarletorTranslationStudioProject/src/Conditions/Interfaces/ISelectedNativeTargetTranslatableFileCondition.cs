using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces
{
    /// <summary>
    /// True when every selected file is a native target translatable file that can be reverted to a bilingual file.
    /// </summary>
    public interface ISelectedNativeTargetTranslatableFileCondition : ISelectedFileCondition
    {
    }
}
