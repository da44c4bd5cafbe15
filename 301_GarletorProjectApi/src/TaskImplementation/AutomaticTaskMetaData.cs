/*
 * Plain mutable holder of an automatic task's descriptive data, which AutomaticTaskInfoDI reads
 * property by property.
 */
using System;

namespace Garletor.ProjectApi.TaskImplementation
{
    public class AutomaticTaskMetaData : IAutomaticTaskMetaData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public TaskFileType GeneratedFileType { get; set; }
        public bool AllowMultiple { get; set; }
        public bool AllowMultiThreading { get; set; }
        public bool RestrictedForTaskSequence { get; set; }
        public string ReportRendererTemplateName { get; set; }

        public TaskFileType[] SupportedFileTypes { get; set; }

        public string[] SupportedFileExtension { get; set; }
        public string[] RequiresSettingsPage { get; set; }
        public Type RequiredSettingsType { get; set; }
        /// <summary>
        /// AutomaticTaskInfoDI asks its container to create this type and reads Assembly from it,
        /// which throws when HeavyTaskType is null.
        /// </summary>
        public Type HeavyTaskType { get; set; }
    }
}
