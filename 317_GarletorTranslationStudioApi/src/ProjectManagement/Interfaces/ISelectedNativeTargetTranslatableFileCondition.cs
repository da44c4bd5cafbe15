using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Interfaces
{
    /// <summary>
    /// This interface represents a condition based on selected project files and includes the selected native target file.
    /// <remarks>
    /// This condition will evaluate to true only if the file is native target type AND if one or more files are selected.
    /// </remarks>
    /// </summary>
    public interface ISelectedNativeTargetTranslatableFileCondition
    {
        /// <summary>
        /// Gets the selected files.
        /// </summary>
        IProjectFile[] Files { get; }

        /// <summary>
        /// Gets the condition value.
        /// </summary>
        bool Value { get; }

        /// <summary>
        /// Gets or sets the service context.
        /// </summary>
        IServiceContext ServiceContext { set; get; }

        /// <summary>
        /// This event is raised when the condition value changes.
        /// </summary>
        event ConditionValueChangedEventHandler ValueChanged;
    }
}
