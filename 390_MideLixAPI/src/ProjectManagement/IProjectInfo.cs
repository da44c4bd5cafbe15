using System;
using System.Collections.Generic;

namespace MideLix.API.ProjectManagement
{
    /// <summary>
    /// The general information of a project; languages are culture names (for example "en-US").
    /// </summary>
    public interface IProjectInfo
    {
        Guid Id { get; }

        /// <summary>
        /// The project file's location, or the project's address on its server for a published project.
        /// </summary>
        Uri Uri { get; }

        string Name { get; }

        string Description { get; }

        DateTime CreatedAt { get; }

        /// <summary>
        /// Null when the project has no due date.
        /// </summary>
        DateTime? DueDate { get; }

        string SourceLanguage { get; }

        IEnumerable<string> TargetLanguages { get; }

        string LocalProjectFolder { get; }

        string CreatedBy { get; }

        string ProjectOrigin { get; }

        bool IsCompleted { get; }
    }
}
