using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Enumerates the term base export types.
    /// </summary>
    public enum TerminologyExportType
    {
        /// <summary>
        /// Multi Term File export type.
        /// </summary>
        MTF
    }

    /// <summary>
    /// Provides term base export options.
    /// </summary>
    public interface ITerminologyExport
    {
        /// <summary>
        /// Exports the TermBase to the specified path, using the specified format.
        /// </summary>
        /// <param name="exportFormatType">The export type.</param>
        /// <param name="path">The export path.</param>
        void Export(TerminologyExportType exportFormatType, string path);

        /// <summary>
        /// Export the Termbase to the specified file path using specific export properties
        /// </summary>
        /// <param name="exportFormatType">The export format</param>
        /// <param name="path">The export path</param>
        /// <param name="exportProperties">A dictionary specifying the export properties</param>
        void Export(TerminologyExportType exportFormatType, string path, Dictionary<string, string> exportProperties);
    }
}
