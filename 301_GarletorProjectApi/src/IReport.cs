using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// A report a task made.
    /// </summary>
    public interface IReport
    {
        Guid Guid { get; }

        string Name { get; }

        string Description { get; }

        /// <summary>
        /// The target language of the report; null for a report on all languages.
        /// </summary>
        Language Language { get; }

        ILanguageDirection LanguageDirection { get; }

        ITaskTemplate TaskTemplate { get; }

        /// <summary>
        /// The task that made the report.
        /// </summary>
        IScheduledTask Task { get; }

        /// <summary>
        /// The formats the report can be rendered in.
        /// </summary>
        ReportFormat[] AvailableFormats { get; }

        /// <summary>
        /// Renders the report in the given format.
        /// </summary>
        byte[] RenderReport(ReportFormat format);

        /// <summary>
        /// Renders the report in the given format into a file.
        /// </summary>
        void SaveAs(string filePath, ReportFormat format);

        /// <summary>
        /// Removes the report from its task and deletes its file.
        /// </summary>
        void Delete();
    }
}
