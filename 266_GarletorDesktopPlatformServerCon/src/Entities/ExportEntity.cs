using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// An export of a language direction of a server memory to a file the server keeps for download.
    /// </summary>
    public class ExportEntity : ImportExportEntity
    {
        /// <summary>
        /// Exports only the units that match; null exports all.
        /// </summary>
        public FilterExpression FilterExpression { get; set; }

        public int Processed { get; set; }

        public int Exported { get; set; }
    }
}
