/*
 * Registers with the container one factory per writer route, each lambda building its route from
 * services it looks up through the container argument c. Most dependencies are resolved with
 * Resolve<T>() when the factory runs. IParagraphUnit, DocumentParser and TextWriter are instead
 * passed as the method group c.Resolve<T>, a delegate the route can call later. The method only
 * records these factories, and the class holds no state of its own.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    internal class WriterRoutesRegistrar
    {
        /// <summary>
        /// The container passed in must be able to resolve every type named below whenever it runs
        /// one of these factories. A missing registration shows up at that point, not inside
        /// Register.
        /// </summary>
        public static void Register(Container container)
        {
            // IParagraphUnit is handed over uncalled as c.Resolve<IParagraphUnit>, so the route
            // gets the current unit only when it invokes the delegate. The other three services
            // are fetched once, when the route is built.
            container.Register(c => new ReplaceTargetContentRoute(c.Resolve<IParagraphUnit>, c.Resolve<FallbackEntityConsumer>(),
                                                                  c.Resolve<ParagraphUnitEventsPublisherService>(), c.Resolve<BidiService>()));

            // Both arguments are deferred delegates, so this route holds no paragraph unit or
            // parser at construction time.
            container.Register(
                c => new PauseWriterRoute(c.Resolve<IParagraphUnit>, c.Resolve<DocumentParser>));

            // The route receives consumers for plain text runs and breaking whitespace, and
            // separate consumers for DrawingML text runs and breaks.
            container.Register(
                c => new TextFoundRoute(c.Resolve<TextRunConsumer>(), c.Resolve<BreakingWhitespaceConsumer>(),
                                        c.Resolve<DrawingTextRunConsumer>(), c.Resolve<DrawingBreakConsumer>()));

            container.Register(
                c =>
                new SegmentFoundRoute(
                    c.Resolve<MarkupDataEventsPublisherService>()));

            // The comment and docx writer contexts are resolved eagerly, while the TextWriter is
            // passed as a delegate and fetched only when called.
            container.Register(
                c =>
                new CommentMarkerFoundRoute(
                    c.Resolve<MarkupDataEventsPublisherService>(), c.Resolve<CommentWriterProcessingContext>(),
                    c.Resolve<DocxWriterProcessingContext>(), c.Resolve<TextWriter>));            
            
            container.Register(
                c =>
                new RevisionMarkerFoundRoute(
                    c.Resolve<RevisionMarkerConsumer>(), c.Resolve<TextRunConsumer>(), c.Resolve<GarletorFrameworkService>()));

            // This route gets the largest set of dependencies here: eight eagerly resolved
            // consumers and contexts, plus a deferred TextWriter delegate.
            container.Register(
                c =>
                new TagPairFoundRoute(c.Resolve<CommentWriterProcessingContext>(), c.Resolve<ContentFormattingTagPairConsumer>(), 
                    c.Resolve<DrawingContentFormattingTagPairConsumer>(), c.Resolve<HyperlinkComplexFieldTagPairFoundConsumer>(), 
                    c.Resolve<HyperlinkTagPairFoundConsumer>(), c.Resolve<BookmarkTagPairConsumer>(), c.Resolve<CommentRangeTagPairConsumer>(),
                    c.Resolve<ContentControlTagPairConsumer>(), c.Resolve<TextWriter>));

            // This route and ReplaceTargetContentRoute both request FallbackEntityConsumer from
            // the container.
            container.Register(
                c =>
                new FallbackEntityRoute(
                    c.Resolve<DocxParserProcessingContext>(), c.Resolve<FallbackEntityConsumer>()));

            container.Register(
                c =>
                new ChangeLanguageRoute(
                    c.Resolve<DocxParserProcessingContext>(), c.Resolve<ChangeLanguageConsumer>()));

            // The TextWriter is deferred, while the paragraph, general and DrawingML formatting
            // services are resolved up front.
            container.Register(
                c =>
                new ParagraphPropertiesContentRoute(
                    c.Resolve<TextWriter>, c.Resolve<ParagraphFormattingService>(), c.Resolve<FormattingService>(), c.Resolve<DrawingFormattingService>()));

            container.Register(
                c =>
                new AddCountMetadataToClonedComplexFieldTagPairsRoute(c.Resolve<ActiveContentParagraphService>()));

            // The TextWriter is passed as a delegate, and the docx writer context is resolved at
            // construction.
            container.Register(
                c => new ParagraphPropertiesReferenceContentWriterRoute(c.Resolve<TextWriter>, c.Resolve<DocxWriterProcessingContext>()));

            container.Register(
                c =>
                new ReplaceRelationshipTargetContentRoute(
                    c.Resolve<ReplaceHyperlinkTargetConsumer>()));

            // Diagram points and hyperlink writer contexts are combined with string-to-entity
            // parsing and paragraph text conversion services, with the TextWriter again deferred.
            container.Register(
                c => new DiagramStructureParagraphContentRoute(c.Resolve<TextWriter>, c.Resolve<DiagramPointsWriterContext>(), 
                    c.Resolve<HyperlinkWriterProcessingContext>(), c.Resolve<ParseStringToEntitiesService>(), c.Resolve<ParagraphTextConversionService>()));

            // The paragraph unit is passed as a delegate here too, so content control writing
            // reads it when the route calls it.
            container.Register(
                c => new StructuredDocumentTagRoute(c.Resolve<ContentControlParagraphWriterService>(), c.Resolve<IParagraphUnit>));
        }
    }
}
