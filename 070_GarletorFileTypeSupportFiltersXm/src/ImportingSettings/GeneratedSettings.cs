/*
 * Holds the full set of XML filter settings that an import produces, along with any warnings
 * raised on the way. The constructor gives every property a fresh empty instance. An importer that
 * fills only some of them, or returns early with just warnings, therefore hands callers no null
 * settings.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings
{
    public class GeneratedSettings
    {
        public XmlParserSettings XmlParserRulesSettings { get; set; }

        public XmlNamespaceSettings NamespaceMappings { get; set; }

        public FileTypeDetectionSettings DetectionSettings { get; set; }

        public XmlSettingsImportMetadata Metadata { get; set; }

        public UniqueEntitySettings EntitySettings { get; set; }

        public XmlWhitespaceHandlingSettings WhitespaceSettings { get; set; }

        public ValidationSettings ValidationSettings { get; set; }

        public XmlWriterSettings WriterSettings { get; set; }

        public QuickInsertsSettings QuickInsertsSettings { get; set; }

        public EmbeddedContentProcessingSettings EmbeddedContentSettings { get; set; }

        public EmbeddedContentRegexSettings EmbeddedContentRegexSettings { get; set; }

        public PreviewSettings PreviewSettings { get; set; }

        /// <summary>
        /// Messages about problems found during import, such as a missing source file.
        /// </summary>
        public List<string> Warnings { get; set; }

        /// <summary>
        /// Object initializers run after this constructor, so properties they set replace these
        /// defaults while the rest stay empty.
        /// </summary>
        public GeneratedSettings()
        {
            XmlParserRulesSettings = new XmlParserSettings();
            NamespaceMappings = new XmlNamespaceSettings();
            DetectionSettings = new FileTypeDetectionSettings();
            Metadata = new XmlSettingsImportMetadata();
            EntitySettings = new UniqueEntitySettings();
            WhitespaceSettings = new XmlWhitespaceHandlingSettings();
            ValidationSettings = new ValidationSettings();
            WriterSettings = new XmlWriterSettings();
            QuickInsertsSettings = new QuickInsertsSettings();
            EmbeddedContentSettings = new EmbeddedContentProcessingSettings();
            EmbeddedContentRegexSettings = new EmbeddedContentRegexSettings();
            PreviewSettings = new PreviewSettings();
            Warnings = new List<string>();
        }
    }
}
