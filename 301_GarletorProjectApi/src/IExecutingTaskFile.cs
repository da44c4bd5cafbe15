using System;


namespace Garletor.ProjectApi
{
    /// <summary>
    /// represents a task file that is being executed
    /// </summary>
    public interface IExecutingTaskFile : ITaskFile, ITaskEntity, IExecutingTaskEntity, IExecutionMessageReporter, IFileExecutionMessageReporter
    {
        /// <summary>
        /// gets the task this object belongs to
        /// </summary>
        IExecutingAutomaticTask Task { get; }
        /// <summary>
        /// gets or sets the local file where the server file was downloaded by the local task
        /// </summary>
        String LocalFilePath { get; set; }
        /// <summary>
        /// gets the language file
        /// </summary>
        ILanguageFile LanguageFile { get; }
        /// <summary>
        /// gets a localizable File underlying this task file
        /// </summary>
        ILocalizableFile LocalizableFile { get; }
        /// <summary>
        /// gets a translatable file underlying this task file
        /// </summary>
        ITranslatableFile TranslatableFile { get; }
    }
}
