using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A report a task made for a language direction of the project.
    /// </summary>
    public class TaskReport
    {
        /// <summary>
        /// The id of the report.
        /// </summary>
        public Guid Id { get; internal set; }

        /// <summary>
        /// The name of the report.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// The description of the report.
        /// </summary>
        public string Description { get; internal set; }

        /// <summary>
        /// The source language of the report's language direction.
        /// </summary>
        public Language SourceLanguage { get; internal set; }

        /// <summary>
        /// The target language of the report's language direction.
        /// </summary>
        public Language TargetLanguage { get; internal set; }

        /// <summary>
        /// The task template that made the report.
        /// </summary>
        public string TaskTemplateId { get; internal set; }
    }
}
