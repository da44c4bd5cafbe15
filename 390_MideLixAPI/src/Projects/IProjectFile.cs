using System;

namespace MideLix.API.Projects
{
    /// <summary>
    /// A language file of a project as an add-on package sees it: the file of one language, where it lies on disk and
    /// where it stands in the project.
    /// </summary>
    public interface IProjectFile
    {
        Guid Id { get; }

        Guid ProjectId { get; }

        string Name { get; }

        string PathInProject { get; }

        string LocalFilePath { get; }

        /// <summary>
        /// The file's language as its culture name (for example "de-DE").
        /// </summary>
        string Language { get; }

        bool IsSource { get; }
    }
}
