using System;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents a translation memory exporter.
    /// </summary>
    public interface ITranslationMemoryExporter
    {
        /// <summary>
        /// Occurs after every exported batch.
        /// </summary>
        event EventHandler<BatchExportedEventArgs> BatchExported;

        /// <summary>
        /// Gets or sets the batch size used when exporting from the TM database.
        /// </summary>
        int BatchSize
        {
            // Number of units read per batch; BatchExported is raised after each batch, so a
            // smaller size gives more frequent progress reports.
            get;
            set;
        }

        /// <summary>
        /// Gets the TMX file path.
        /// </summary>
        string TmxFilePath
        {
            // Fixed by the path passed to CreateExporter and not settable afterwards.
            get;
        }

        /// <summary>
        /// Gets or sets the <see cref="FilterExpression"/>.
        /// </summary>
        FilterExpression Filter
        {
            get;
            // Restricts which units are exported; set it before calling Export.
            set;
        }

        /// <summary>
        /// Exports the TM to a TMX format.
        /// </summary>
        void Export();
    }
}
