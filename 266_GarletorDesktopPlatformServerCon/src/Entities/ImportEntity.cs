using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// An import of a file into a language direction of a server memory: the settings it runs with and, once
    /// the server has run it, its counts.
    /// </summary>
    public class ImportEntity : ImportExportEntity
    {
        public ImportSettings ImportSettings { get; set; }

        /// <summary>
        /// Units read from the file.
        /// </summary>
        public int Read { get; set; }

        public int Imported { get; set; }

        public int Added { get; set; }

        public int Merged { get; set; }

        public int Overwritten { get; set; }

        public int Discarded { get; set; }

        public int Bad { get; set; }

        public int Errors { get; set; }

        /// <summary>
        /// Units read before any were split or joined.
        /// </summary>
        public int RawTU { get; set; }
    }
}
