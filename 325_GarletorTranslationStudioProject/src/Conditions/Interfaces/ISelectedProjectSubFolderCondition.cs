using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces
{
    /// <summary>
    /// True when a standard sub-folder of the current project is selected in the folder tree.
    /// </summary>
    public interface ISelectedProjectSubFolderCondition : ICondition
    {
    }
}
