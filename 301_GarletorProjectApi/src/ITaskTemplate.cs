namespace Garletor.ProjectApi
{
    /// <summary>
    /// A template from which tasks are created.
    /// </summary>
    public interface ITaskTemplate
    {
        /// <summary>
        /// Identifies the template.
        /// </summary>
        string Id { get; }

        string Name { get; }

        string Description { get; }

        /// <summary>
        /// The kind of file the task produces.
        /// </summary>
        TaskFileType GeneratedFileType { get; }

        /// <summary>
        /// The kinds of file the task runs on.
        /// </summary>
        TaskFileType[] SupportedFileTypes { get; }

        /// <summary>
        /// Whether the task may appear more than once in a task sequence.
        /// </summary>
        bool AllowMultiple { get; }

        /// <summary>
        /// Whether the task can run on this machine.
        /// </summary>
        bool IsLocallyExecutable { get; }

        bool RestrictedForTaskSequence { get; }

        bool IsImported { get; }

        /// <summary>
        /// The status a file gets when the task completes; null when none is set.
        /// </summary>
        IFileStatus FileStatusWhenTaskCompleted { get; }

        bool IsAllowedFileStatus(IFileStatus fileStatus);

        bool SupportsFileType(TaskFileType fileType);

        bool SupportsFileTypes(TaskFileType[] fileTypes);
    }
}
