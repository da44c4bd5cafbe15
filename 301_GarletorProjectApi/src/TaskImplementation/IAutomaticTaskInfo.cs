using System;
using System.Reflection;

namespace Garletor.ProjectApi.TaskImplementation
{
    /// <summary>
    /// An automatic task known to the task runner, with the object that implements it.
    /// </summary>
    public interface IAutomaticTaskInfo
    {
        string Id { get; }

        string Name { get; }

        string Description { get; }

        TaskFileType GeneratedFileType { get; }

        TaskFileType[] SupportedFileTypes { get; }

        bool AllowMultiple { get; }

        bool AllowMultiThreading { get; }

        bool RestrictedForTaskSequence { get; }

        string ReportRendererTemplateName { get; }

        string[] SupportedFileExtension { get; }

        string[] RequiresSettingsPage { get; }

        Type RequiredSettingsType { get; }

        /// <summary>
        /// The object that implements the task.
        /// </summary>
        object Task { get; }

        /// <summary>
        /// The assembly that holds the task.
        /// </summary>
        Assembly Assembly { get; }
    }
}
