/*
 * Gathers the objects shared across one filter run in a single bag: the messaging and
 * bilingual-API collaborators, the settings groups, and the internal builders and processing
 * contexts. Every property is a plain settable slot with no default, so each stays null until a
 * caller assigns it, and any component that reads from the bag relies on that assignment having
 * happened first.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    public class SharedContext
    {
        public IMessageBus Bus { get; set; }
        public IDocumentItemFactory DocumentItemFactory { get; set; }
        public IBilingualContentHandler Output { get; set; }
        public IFileProperties FileProperties { get; set; }
        public INativeOutputFileProperties OutputFileProperties { get; set; }
        public IBilingualContentMessageReporter MessageReporter { get; set; }

        public GeneralSettings GeneralSettings { get; set; }
        public SchemaValidationSettings SchemaValidationSettings { get; set; }
        public SegmentStatusSettings SegmentStatusSettings { get; set; }
        public WhitespaceSettings WhitespaceSettings { get; set; }

        /// <summary>
        /// These builder and context slots are reachable only from within this assembly.
        /// </summary>
        internal MarkupBuilder MarkupBuilder { get; set; }
        internal ContextBuilder ContextBuilder { get; set; }
        internal ParserProcessingContext ParserProcessingContext { get; set; }
        internal WriterProcessingContext WriterProcessingContext { get; set; }
        internal TranslationUnitContext TranslationUnitContext { get; set; }
        internal ProcessingScope ProcessingScope { get; set; }
    }
}
