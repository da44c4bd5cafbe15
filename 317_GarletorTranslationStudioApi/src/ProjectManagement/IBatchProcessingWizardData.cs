using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// This interface encapsulates the data used by the batch processing wizard.
    /// </summary>
    public interface IBatchProcessingWizardData : IWizardData
    {
        /// <summary>
        /// Gets the project.
        /// </summary>
        IProject Project { get; }

        /// <summary>
        /// Gets the batch task mode.
        /// </summary>
        BatchProcessingMode Mode { get; }

        /// <summary>
        /// Gets the initial task file types.
        /// </summary>
        TaskFileType[] InitialTaskFileTypes { get; }

        /// <summary>
        /// Gets the translatable files.
        /// </summary>
        ITranslatableFile[] TranslatableFiles { get; }

        /// <summary>
        /// Gets or sets the task template.
        /// </summary>
        ITaskTemplate TaskTemplate { get; set; }

        /// <summary>
        /// Gets or sets whether or not a custom task template is used.
        /// </summary>
        bool CustomTaskTemplate { get; set; }

        /// <summary>
        /// Gets whether or not the wizard allows initial split tasks to be setup.
        /// </summary>
        bool AllowInitialSplitTask { get; }

        /// <summary>
        /// Gets or sets the selected translatable files.
        /// </summary>
        ITranslatableFile[] SelectedTranslatableFiles { get; set; }

        /// <summary>
        /// Gets whether the logon to the remote file based translation memory server failed or not
        /// </summary>
        bool LogonFailed { get; }

        /// <summary>
        /// Gets whether the user canceled the login process or not
        /// </summary>
        bool LogonCancelled { get; }

        /// <summary>
        /// Gets whether a server connection error occurred or not
        /// </summary>
        bool ServerConnectionError { get; }

        /// <summary>
        /// Gets whether the user successfully connected to the remote file based translation memory server and possibly logged on
        /// </summary>
        bool SuccessFullyConnectedAndLoggedOn { get; }

        /// <summary>
        /// Gets whether the file can be selected or not
        /// </summary>
        /// <param name="file"></param>
        /// <returns>true if the file can be selected else false</returns>
        bool CanSelectFile(ITranslatableFile file);
    }
}
