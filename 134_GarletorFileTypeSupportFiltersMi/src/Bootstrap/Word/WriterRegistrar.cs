/*
 * Registers the services that write a Word package back out. These are the part writers for
 * styles, relationships, notes, comments, numbering, diagrams, charts, settings, fonts, document
 * properties, embedded and remaining files, plus DocumentWriter and the consumers and tag writers
 * that turn bilingual content into markup. Each registration is a lambda over the container, so a
 * service's dependencies are resolved only when that service is resolved. Many services take a
 * Func for the TextWriter or DocumentWriter, which defers that lookup until the Func is invoked. A
 * few single-instance services are shared between the registrations that resolve them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
    using OfficeCore = global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
    using WordFilter = global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word;

    /// <summary>
    /// The writers of the parts and the services they write with.
    /// </summary>
    internal static class WriterRegistrar
    {
        /// <summary>
        /// Each registration builds its service with the constructor's dependencies from the
        /// container when it is first resolved; a service that keeps state between entities or
        /// paragraphs is a single instance, so every route sees the same one.
        /// </summary>
        public static void Register(Container container)
        {
            // The styles and relationships parts are read again through routes of their own.
            container.Register(c => new WordFilter.Writer.StylesWriter(c.Resolve<WordFilter.Context.DocxWriterContext>(), c, () => c.Resolve<WordFilter.Writer.DocumentWriter>(), writerContainer => new StylesWriterConfiguration(writerContainer), c.Resolve<OfficeCore.Services.IFileService>()));
            // Registered under the IRelationshipWriterService interface, which is the type the
            // Func registration below and MultipleRelationshipsWriterService resolve. Like
            // StylesWriter, it takes the container itself, a deferred DocumentWriter lookup and a
            // factory that builds its dispatcher configuration from a container passed in.
            container.Register<WordFilter.Services.IRelationshipWriterService>(c => new WordFilter.Services.RelationshipWriterService(c.Resolve<WordFilter.Context.HyperlinkWriterContext>(), c, () => c.Resolve<WordFilter.Writer.DocumentWriter>(), writerContainer => new RelationshipWriterConfiguration(writerContainer)));
            // Registers a factory: every call of the returned Func resolves
            // IRelationshipWriterService from the container again. A service holding the Func
            // therefore gets the writer only at the moment it calls it, not when it is built.
            container.Register<Func<WordFilter.Services.IRelationshipWriterService>>(c => () => c.Resolve<WordFilter.Services.IRelationshipWriterService>());
            // Footnotes and endnotes are written by one service; only the context tells them apart.
            container.Register(c => new WordFilter.Writer.FileWriters.NoteWriterService<WordFilter.Context.FootnoteWriterContext>(c.Resolve<WordFilter.Services.FootnoteAndEndnotes.FootnotesAndEndnotesWriterService>(), c.Resolve<WordFilter.Context.FootnoteWriterContext>()));
            // The generic argument makes this a separate registration from the footnote one. Both
            // wrap the same FootnotesAndEndnotesWriterService type, but this one is given the
            // EndnoteWriterContext.
            container.Register(c => new WordFilter.Writer.FileWriters.NoteWriterService<WordFilter.Context.EndnoteWriterContext>(c.Resolve<WordFilter.Services.FootnoteAndEndnotes.FootnotesAndEndnotesWriterService>(), c.Resolve<WordFilter.Context.EndnoteWriterContext>()));

            // Resolved by ContentControlTagPairConsumer, DefaultTextConsumer,
            // AutoClonedContentControlTagPairWriterService and the content-control placeholder
            // consumer. Its TextWriter is looked up each time the Func is called.
            container.Register(c => new WordFilter.Services.ContentControls.ContentControlTagWriterService(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.Illustrations.OldApproach.WriteInnerXmlService>()));
            container.Register(c => new WordFilter.Services.BookmarkTagWriterService(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Context.IllustrationWriterContext>()));
            // A single instance, so DiagramFilesWriterService and ChartFilesWriterService, which
            // both resolve it, work on one shared SequencedFilesWriterService.
            container.Register(c => new WordFilter.Services.SequencedFilesWriterService(c.Resolve<WordFilter.Context.DocxWriterContext>(), () => c.Resolve<WordFilter.Writer.DocumentWriter>())).AsSingleInstance();
            container.Register(c => new WordFilter.Writer.FileWriters.CommentWriterService(() => c.Resolve<WordFilter.Writer.DocumentWriter>(), c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Context.CommentWriterContext>(), c.Resolve<OfficeCore.Services.IFileService>()));
            container.Register(c => new WordFilter.Writer.FileWriters.NumberingWriter(() => c.Resolve<WordFilter.Writer.DocumentWriter>(), c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<OfficeCore.Services.IFileService>(), c.Resolve<WordFilter.Context.NumberingWriterContext>()));
            // Diagram files also get their DiagramWriterContext and the file service, while chart
            // files need only the shared sequenced writer.
            container.Register(c => new WordFilter.Writer.FileWriters.DiagramFilesWriterService(c.Resolve<WordFilter.Services.SequencedFilesWriterService>(), c.Resolve<WordFilter.Context.DrawingML.DiagramWriterContext>(), c.Resolve<OfficeCore.Services.IFileService>()));
            container.Register(c => new WordFilter.Writer.FileWriters.ChartFilesWriterService(c.Resolve<WordFilter.Services.SequencedFilesWriterService>()));
            container.Register(c => new WordFilter.Writer.FileWriters.SettingsWriterService(c.Resolve<WordFilter.Context.ContentTypesContext>(), c.Resolve<OfficeCore.Services.IXmlDocumentService>()));
            // Also a single instance. It reads the FontMappingContext that StylesFontsConsumer
            // resolves too.
            container.Register(c => new WordFilter.Writer.FileWriters.FontTableWriterService(c.Resolve<WordFilter.Context.ContentTypesContext>(), c.Resolve<OfficeCore.Context.DrawingML.FontMappingContext>(), c.Resolve<OfficeCore.Services.IXmlDocumentService>())).AsSingleInstance();
            // The core and extended property writers both go through
            // SummaryPropertiesWriterService. The custom property writer instead converts entities
            // and extracts paragraph-unit text through its own services.
            container.Register(c => new WordFilter.Writer.FileWriters.WordCorePropertiesWriterService(c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Context.DocumentProperties.CorePropertyWriterContext>(), c.Resolve<WordFilter.Context.ContentTypesContext>(), c.Resolve<OfficeCore.DocumentProperties.SummaryPropertiesWriterService>()));
            container.Register(c => new WordFilter.Writer.FileWriters.WordExtendedPropertiesWriterService(c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Context.ContentTypesContext>(), c.Resolve<WordFilter.Context.DocumentProperties.ExtendedPropertyWriterContext>(), c.Resolve<OfficeCore.DocumentProperties.SummaryPropertiesWriterService>()));
            container.Register(c => new WordFilter.Writer.FileWriters.WordCustomPropertiesWriterService(c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Context.ContentTypesContext>(), c.Resolve<WordFilter.Context.DocumentProperties.CustomPropertyWriterContext>(), c.Resolve<OfficeCore.Services.IXmlDocumentService>(), c.Resolve<OfficeCore.Services.EntityConversionService>(), c.Resolve<OfficeCore.Services.ParagraphUnitTextExtractor>()));
            // Uses its own lambda rather than the registered Func, with the same effect:
            // IRelationshipWriterService is resolved only when that lambda runs.
            container.Register(c => new WordFilter.Writer.FileWriters.MultipleRelationshipsWriterService(c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Context.HyperlinkWriterContext>(), () => c.Resolve<WordFilter.Services.IRelationshipWriterService>()));
            // Both the file conversion properties and the message reporter are deferred through
            // Funcs, so neither is resolved when this service is built.
            container.Register(c => new WordFilter.Services.EmbeddedContent.EmbeddedFilesWriterService(() => c.Resolve<global::Garletor.FileTypeSupport.Framework.NativeApi.IPersistentFileConversionProperties>(), () => c.Resolve<OfficeCore.Services.MessageReporterService>(), c.Resolve<WordFilter.Context.SubContentWriterContext>(), c.Resolve<OfficeCore.Services.IFileService>()));
            container.Register(c => new WordFilter.Writer.FileWriters.CopyRemainingFilesService(c.Resolve<OfficeCore.Services.IFileService>()));
            // DocumentWriter is given the container itself. The many lambdas in this method that
            // resolve DocumentWriter do so only when invoked, not when they are passed to a
            // constructor.
            container.Register(c => new WordFilter.Writer.DocumentWriter(c, c.Resolve<OfficeCore.Services.IFileService>()));
            // Registered after the NoteWriterService registrations that resolve it. This works
            // because each lambda runs only at resolve time, so order inside this method does not
            // have to follow dependency order as long as everything is registered before the first
            // resolve.
            container.Register(c => new WordFilter.Services.FootnoteAndEndnotes.FootnotesAndEndnotesWriterService(c.Resolve<WordFilter.Context.DocxWriterContext>(), () => c.Resolve<WordFilter.Writer.DocumentWriter>(), c.Resolve<OfficeCore.Services.IFileService>()));
            // A single instance. BreakingWhitespaceConsumer resolves it too, so it holds the same
            // TextRunConsumer that every other resolver gets.
            container.Register(c => new WordFilter.Consumers.Writer.TextRunConsumer(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.FormattingService>(), c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<OfficeCore.Services.EntityConversionService>(), c.Resolve<WordFilter.Services.ExtractScriptItemsService>())).AsSingleInstance();
            container.Register(c => new WordFilter.Consumers.Writer.BreakingWhitespaceConsumer(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.FormattingService>(), c.Resolve<WordFilter.Consumers.Writer.TextRunConsumer>(), c.Resolve<OfficeCore.Services.GarletorFrameworkService>()));
            // The two DrawingML consumers write text runs and breaks of drawing content, and both
            // use DrawingFormattingService. Only the break consumer builds tags through
            // XmlTagBuilderService.
            container.Register(c => new WordFilter.Consumers.Writer.DrawingML.DrawingTextRunConsumer(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.DocxTextConversionService>(), c.Resolve<WordFilter.Services.DrawingML.DrawingFormattingService>()));
            container.Register(c => new WordFilter.Consumers.Writer.DrawingML.DrawingBreakConsumer(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.DrawingML.DrawingFormattingService>(), c.Resolve<WordFilter.Services.XmlTagBuilderService>()));
            // Resolved by the content-control placeholder consumer. The symbol and text conversion
            // services it takes are not used by the Word text run consumer.
            container.Register(c => new WordFilter.Services.Illustrations.OldApproach.IllustrationPlaceholderWriterService(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.FormattingService>(), c.Resolve<WordFilter.Context.IllustrationWriterContext>(), c.Resolve<OfficeCore.Services.ActiveContentParagraphService>(), c.Resolve<WordFilter.Services.SymbolConversionService>(), c.Resolve<WordFilter.Services.DocxTextConversionService>()));
            // The two formatting tag-pair consumers differ here only in that the Word one also
            // gets WordFormattingMappingService. Both publish through
            // MarkupDataEventsPublisherService, as do the hyperlink, bookmark, content-control,
            // revision and feedback consumers below.
            container.Register(c => new WordFilter.Consumers.Writer.ContentFormattingTagPairConsumer(c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Services.MarkupDataEventsPublisherService>(), c.Resolve<WordFilter.Services.WordFormattingMappingService>()));
            container.Register(c => new WordFilter.Consumers.Writer.DrawingContentFormattingTagPairConsumer(c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Services.MarkupDataEventsPublisherService>()));
            // Shares HyperlinkTagWriterService with ReplaceHyperlinkTargetConsumer, which extracts
            // the URI with HyperlinkUriExtractorService instead of parsing strings into entities.
            container.Register(c => new WordFilter.Consumers.Writer.HyperlinkTagPairFoundConsumer(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.MarkupDataEventsPublisherService>(), c.Resolve<WordFilter.Services.Hyperlink.HyperlinkTagWriterService>(), c.Resolve<OfficeCore.Services.ParseStringToEntitiesService>()));
            container.Register(c => new WordFilter.Consumers.Writer.BookmarkTagPairConsumer(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.MarkupDataEventsPublisherService>()));
            container.Register(c => new WordFilter.Consumers.Writer.ContentControls.ContentControlTagPairConsumer(c.Resolve<WordFilter.Services.MarkupDataEventsPublisherService>(), c.Resolve<WordFilter.Services.ContentControls.ContentControlTagWriterService>(), c.Resolve<WordFilter.Services.ContentControls.AutoClonedContentControlTagPairWriterService>()));
            // Revision markers are built by RevisionTagCreator from the DocxWriterContext and the
            // TrackChangesWriterContext.
            container.Register(c => new WordFilter.Consumers.Writer.RevisionMarkerConsumer(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Context.TrackChangesWriterContext>(), c.Resolve<WordFilter.Services.TrackChanges.RevisionTagCreator>(), c.Resolve<WordFilter.Services.MarkupDataEventsPublisherService>()));
            container.Register(c => new WordFilter.Consumers.Writer.FeedbackCommentConsumer(c.Resolve<WordFilter.Services.MarkupDataEventsPublisherService>()));
            container.Register(c => new WordFilter.Consumers.Writer.ParagraphPropertiesConsumer(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.ParagraphFormattingService>(), c.Resolve<WordFilter.Services.FormattingService>(), c.Resolve<WordFilter.Services.DrawingML.DrawingFormattingService>()));
            container.Register(c => new WordFilter.Services.TableAlternativeTextWriterService(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.ParagraphTextConversionService>()));
            container.Register(c => new WordFilter.Consumers.Writer.ReplaceHyperlinkTargetConsumer(c.Resolve<WordFilter.Context.HyperlinkWriterContext>(), c.Resolve<WordFilter.Services.Hyperlink.HyperlinkTagWriterService>(), c.Resolve<WordFilter.Services.Hyperlink.HyperlinkUriExtractorService>()));
            container.Register(c => new WordFilter.Consumers.Writer.StylesFontsConsumer(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.FontEntityConvertor>(), c.Resolve<OfficeCore.Context.DrawingML.FontMappingContext>(), c.Resolve<OfficeCore.Services.ParseStringToEntitiesService>()));
            container.Register(c => new WordFilter.Consumers.Writer.ChangeLanguageConsumer(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.ChangeLanguageService>()));
            container.Register(c => new WordFilter.Services.ContentControls.ListContentControlWriterService(c.Resolve<WordFilter.Context.ContentControls.ListContentControlWriterContext>(), c.Resolve<WordFilter.Services.ParagraphTextConversionService>()));
            // Resolved by the content-control placeholder consumer, which gets it through this
            // registration.
            container.Register(c => new WordFilter.Consumers.Writer.ContentControls.DefaultTextConsumer(c.Resolve<WordFilter.Context.ContentControls.ContentControlWriterContext>(), c.Resolve<WordFilter.Services.MarkupDataEventsPublisherService>(), c.Resolve<WordFilter.Services.ContentControls.ContentControlTagWriterService>(), c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<OfficeCore.Services.ActiveContentParagraphService>()));
            // The IDispatcher is resolved when this service is built, while its TextWriter is
            // deferred. All four field placeholder consumers resolve this service.
            container.Register(c => new WordFilter.Services.Field.FieldContentWriterService(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Context.Field.FieldWriterContext>(), c.Resolve<OfficeCore.Infrastructure.IDispatcher>()));
            // Depends on CommentRangeWriterService, registered on the last line. That is fine for
            // the same resolve-time reason as the notes writer.
            container.Register(c => new WordFilter.Services.Comment.CommentMarkerWriterService(c.Resolve<WordFilter.Context.CommentsMergingContext>(), c.Resolve<WordFilter.Services.Comment.CommentRangeWriterService>(), c.Resolve<OfficeCore.Services.ActiveContentParagraphService>()));
            // A single instance, so ContentControlTagPairConsumer, which resolves it, shares one
            // instance with any other resolver.
            container.Register(c => new WordFilter.Services.ContentControls.AutoClonedContentControlTagPairWriterService(c.Resolve<WordFilter.Services.MarkupDataEventsPublisherService>(), c.Resolve<WordFilter.Services.ContentControls.ContentControlTagWriterService>())).AsSingleInstance();
            // Like CommentRangePlaceholderConsumer, it needs nothing but the deferred TextWriter.
            container.Register(c => new WordFilter.Services.Comment.CommentRangeWriterService(() => c.Resolve<global::System.IO.TextWriter>()));
        }
    }
}
