/*
 * Registers factories in the container for the Word writer side: the consumers that turn entities,
 * tag pairs, revisions, content controls, hyperlinks and drawing text back into output, plus the
 * document writer and a few helper services. Each factory receives the container as c and pulls
 * its collaborators from it, so processing contexts and services are shared according to the
 * lifetimes the container gives them. Most consumers get the text writer as a delegate rather than
 * as an instance.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.InstructionTextProcessors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    internal static class WriterRegistrar
    {
        public static void Register(Container container)
        {
            // Writing c.Resolve<System.IO.TextWriter> without parentheses passes the consumer a
            // method-group delegate, so the writer is looked up when the consumer invokes it
            // rather than when the consumer is built; the same pattern recurs in the registrations
            // below.
            container.Register(c => new FallbackEntityConsumer(c.Resolve<System.IO.TextWriter>));
            container.Register(c => new TextRunConsumer(c.Resolve<System.IO.TextWriter>, c.Resolve<FormattingService>(), c.Resolve<DocxWriterProcessingContext>(), c.Resolve<EntityConversionService>(), c.Resolve<ExtractScriptItemsService>()));
            container.Register(c => new DrawingTextRunConsumer(c.Resolve<System.IO.TextWriter>, c.Resolve<EntityConversionService>(), c.Resolve<DrawingFormattingService>()));
            container.Register(c => new ChangeLanguageConsumer(c.Resolve<System.IO.TextWriter>, c.Resolve<ChangeLanguageService>()));
            container.Register(c => new ContentFormattingTagPairConsumer(c.Resolve<DocxWriterProcessingContext>(), c.Resolve<MarkupDataEventsPublisherService>(), c.Resolve<WordFormattingMappingService>()));
            container.Register(c => new DrawingContentFormattingTagPairConsumer(c.Resolve<DocxWriterProcessingContext>(), c.Resolve<MarkupDataEventsPublisherService>(), c.Resolve<DrawingFormattingMappingService>()));
            // The hyperlink complex-field consumer has the widest set of dependencies here: field
            // and hyperlink instruction processing, formatting, symbol and entity conversion, and
            // the active paragraph service all come from the same container.
            container.Register(c => new HyperlinkComplexFieldTagPairFoundConsumer(c.Resolve<System.IO.TextWriter>, c.Resolve<FieldWriterProcessingContext>(), c.Resolve<HyperlinkInstructionTextProcessor>(), c.Resolve<HyperlinkTagPairWriterService>(), c.Resolve<FieldContentFormattingProcessorService>(), c.Resolve<SymbolConversionService>(), c.Resolve<EntityConversionService>(), c.Resolve<ActiveContentParagraphService>()));
            container.Register(c => new HyperlinkTagPairFoundConsumer(c.Resolve<System.IO.TextWriter>, c.Resolve<HyperlinkWriterProcessingContext>(), c.Resolve<HyperlinkTagPairWriterService>(), c.Resolve<ParagraphTextConversionService>()));
            container.Register(c => new ReplaceHyperlinkTargetConsumer(c.Resolve<HyperlinkWriterProcessingContext>(), c.Resolve<HyperlinkTagPairWriterService>(), c.Resolve<HyperlinkUriExtractorService>()));
            // DocumentWriter receives the container itself along with the file service, so it can
            // resolve further parts when it needs them.
            container.Register(c => new DocumentWriter(c, c.Resolve<IFileService>()));
            // AsSingleInstance makes this container hand out one shared TemporaryStreamWriter;
            // none of the other registrations here asks for that.
            container.Register(c => new TemporaryStreamWriter()).AsSingleInstance();
            container.Register(c => new BreakingWhitespaceConsumer(c.Resolve<System.IO.TextWriter>, c.Resolve<FormattingService>(), c.Resolve<EntityConversionService>(), c.Resolve<DocxWriterProcessingContext>()));
            container.Register(c => new DrawingBreakConsumer(c.Resolve<System.IO.TextWriter>, c.Resolve<DrawingFormattingService>(), c.Resolve<XmlTagBuilderService>()));
            container.Register(c => new ParseStringToEntitiesService());
            container.Register(c => new BookmarkTagPairConsumer(c.Resolve<System.IO.TextWriter>, c.Resolve<MarkupDataEventsPublisherService>()));
            container.Register(c => new CommentRangeTagPairConsumer(c.Resolve<System.IO.TextWriter>, c.Resolve<DocxWriterProcessingContext>(), c.Resolve<CommentWriterProcessingContext>(), c.Resolve<MarkupDataEventsPublisherService>(), c.Resolve<ActiveContentParagraphService>()));
            // Here the revision date provider and the text writer are wrapped in explicit lambdas,
            // which likewise put off their resolution until the consumer calls them.
            container.Register(c => new RevisionMarkerConsumer(c.Resolve<DocxWriterProcessingContext>(), c.Resolve<MarkupDataEventsPublisherService>(), c.Resolve<DateTimeProcessorService>(), () => c.Resolve<IRevisionDateProvider>(), () => c.Resolve<System.IO.TextWriter>()));
            // The content control consumer hands writing to three services: the plain tag writer,
            // the auto-cloned tag pair writer and the data-bound writer.
            container.Register(c => new ContentControlTagPairConsumer(c.Resolve<MarkupDataEventsPublisherService>(), c.Resolve<ContentControlTagWriterService>(), c.Resolve<AutoClonedContentControlTagPairWriterService>(), c.Resolve<DataBoundContentControlWriterService>()));
            container.Register(c => new PositionalTabConsumer(c.Resolve<System.IO.TextWriter>, c.Resolve<FormattingService>()));
            container.Register(c => new EmbeddedObjectPlaceholderConsumer(c.Resolve<System.IO.TextWriter>, c.Resolve<FormattingService>()));
        }
    }
}
