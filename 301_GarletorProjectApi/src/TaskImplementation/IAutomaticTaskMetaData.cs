using System;

namespace Garletor.ProjectApi.TaskImplementation
{
    /// <summary>
    /// Describes an automatic task: what it is called, what files it takes and gives, and the type
    /// that implements it.
    /// </summary>
    public interface IAutomaticTaskMetaData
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
        /// The type that implements the task.
        /// </summary>
        Type HeavyTaskType { get; }
    }
}
