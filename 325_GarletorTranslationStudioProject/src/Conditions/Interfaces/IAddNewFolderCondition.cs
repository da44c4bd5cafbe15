using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces
{
    /// <summary>
    /// True when a standard folder of the current project is selected in the folder tree and the project allows
    /// creating a new folder.
    /// </summary>
    public interface IAddNewFolderCondition : ICondition
    {
    }
}
