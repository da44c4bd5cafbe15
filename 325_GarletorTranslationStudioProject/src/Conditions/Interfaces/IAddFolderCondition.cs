using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces
{
    /// <summary>
    /// True when a standard folder of the current project is selected in the folder tree and the project allows
    /// adding a folder.
    /// </summary>
    public interface IAddFolderCondition : ICondition
    {
    }
}
