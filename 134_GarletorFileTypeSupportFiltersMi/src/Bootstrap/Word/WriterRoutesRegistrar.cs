/*
 * Registers in the Word filter's container every route the writer uses, each with a factory lambda
 * that resolves the route's consumers, contexts and services from that same container. Each lambda
 * runs only when its route is resolved, not during registration. That is why a route may depend on
 * one registered after it: ReferenceContentSymbolFoundRoute uses PlaceholderFoundRoute, and two
 * routes use ContentControlParagraphWriterService, which is registered last. Many routes receive
 * the TextWriter, the paragraph unit or the document parser as a delegate, so the value is fetched
 * from the container on each call rather than once at construction. Three routes are marked single
 * instance.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
    using OfficeCore = global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
    using WordFilter = global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word;

    /// <summary>
    /// The writer routes: the routes that file each paragraph unit with its part and the routes that
    /// write the entities and the content of the parts.
    /// </summary>
    internal static class WriterRoutesRegistrar
    {
        /// <summary>
        /// Each registration builds its service with the constructor's dependencies from the
        /// container when it is first resolved; a service that keeps state between entities or
        /// paragraphs is a single instance, so every route sees the same one.
        /// </summary>
        public static void Register(Container container)
        {
            // Marked single instance, like the collector route registered further down. Both are
            // constructed with the IllustrationWriterBufferContext that the container yields when
            // each route is first resolved.
            container.Register(c => new WordFilter.Routes.Writer.Illustrations.IllustrationPlaceholderReviewerRoute(c.Resolve<WordFilter.Context.IllustrationWriterBufferContext>())).AsSingleInstance();
            // The text found route gets four consumers: two for plain text runs and breaking
            // whitespace, and two DrawingML ones for drawing text runs and breaks. The
            // DrawingBreakConsumer is also handed to PlaceholderFoundRoute.
            container.Register(c => new WordFilter.Routes.Writer.TextFoundRoutes.TextFoundRoute(c.Resolve<WordFilter.Consumers.Writer.TextRunConsumer>(), c.Resolve<WordFilter.Consumers.Writer.BreakingWhitespaceConsumer>(), c.Resolve<WordFilter.Consumers.Writer.DrawingML.DrawingTextRunConsumer>(), c.Resolve<WordFilter.Consumers.Writer.DrawingML.DrawingBreakConsumer>()));
            // The TextWriter comes through a delegate, so it is looked up in the container each
            // time the route invokes it, not when the route is built.
            container.Register(c => new WordFilter.Routes.Writer.TextFoundRoutes.MathTextFoundRoute(c.Resolve<WordFilter.Services.DocxTextConversionService>(), () => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Context.EquationWriterContext>()));
            // Resolves PlaceholderFoundRoute, which is registered on the next line. The order
            // works because this lambda runs only when this route is resolved.
            container.Register(c => new WordFilter.Routes.Writer.ReferenceContentSymbolFoundRoute(c.Resolve<WordFilter.Routes.Writer.PlaceholderFoundRoute>()));
            // The widest route. It takes the dispatcher, the writer context, the formatting and
            // text conversion services, and the symbol, content control, drawing break and comment
            // range consumers. It also takes both the OldApproach illustration writer service and
            // IllustrationPlaceholderProcessor.
            container.Register(c => new WordFilter.Routes.Writer.PlaceholderFoundRoute(c.Resolve<OfficeCore.Infrastructure.IDispatcher>(), () => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Services.FormattingService>(), c.Resolve<WordFilter.Services.DocxTextConversionService>(), c.Resolve<WordFilter.Consumers.Writer.SymbolPlaceholderConsumer>(), c.Resolve<WordFilter.Consumers.Writer.ContentControls.ContentControlPlaceholderConsumer>(), c.Resolve<WordFilter.Services.Illustrations.OldApproach.IllustrationPlaceholderWriterService>(), c.Resolve<WordFilter.Services.Illustrations.IllustrationPlaceholderProcessor>(), c.Resolve<WordFilter.Consumers.Writer.DrawingML.DrawingBreakConsumer>(), c.Resolve<WordFilter.Consumers.Writer.CommentRangePlaceholderConsumer>()));
            // FieldMarkupDataEventsPublisher is also given to FieldContentRoute below, so both
            // routes use whatever instance the container resolves for it.
            container.Register(c => new WordFilter.Routes.Writer.FieldPlaceholderFoundRoute(c.Resolve<WordFilter.Context.Field.FieldWriterContext>(), c.Resolve<WordFilter.Services.Field.FieldMarkupDataEventsPublisher>(), c.Resolve<WordFilter.Services.Field.DirtyFieldService>()));
            // Simple and complex field routes are each given one plain consumer and one
            // WithExtractedText consumer.
            container.Register(c => new WordFilter.Routes.Writer.SimpleFieldPlaceholderRoute(c.Resolve<WordFilter.Consumers.Writer.FIeld.SimpleFieldPlaceholderConsumer>(), c.Resolve<WordFilter.Consumers.Writer.FIeld.SimpleFieldPlaceholderWithExtractedTextConsumer>()));
            container.Register(c => new WordFilter.Routes.Writer.ComplexFieldPlaceholderFoundRoute(c.Resolve<WordFilter.Consumers.Writer.FIeld.ComplexFieldPlaceholderConsumer>(), c.Resolve<WordFilter.Consumers.Writer.FIeld.ComplexFieldPlaceholderWithExtractedTextConsumer>()));
            // Five tag pair consumers cover content formatting, drawing formatting, hyperlinks,
            // bookmarks and content controls. The markup events publisher is also taken by
            // CommentMarkerFoundRoute.
            container.Register(c => new WordFilter.Routes.Writer.TagPairFoundRoute(c.Resolve<WordFilter.Consumers.Writer.ContentFormattingTagPairConsumer>(), c.Resolve<WordFilter.Consumers.Writer.DrawingContentFormattingTagPairConsumer>(), c.Resolve<WordFilter.Consumers.Writer.HyperlinkTagPairFoundConsumer>(), c.Resolve<WordFilter.Consumers.Writer.BookmarkTagPairConsumer>(), c.Resolve<WordFilter.Consumers.Writer.ContentControls.ContentControlTagPairConsumer>(), c.Resolve<WordFilter.Services.MarkupDataEventsPublisherService>()));
            // Besides the writer context, this route receives the container itself, so it can
            // resolve further services while it runs instead of receiving them all here.
            container.Register(c => new WordFilter.Routes.Writer.SegmentFoundRoute(c.Resolve<WordFilter.Context.DocxWriterContext>(), c));
            container.Register(c => new WordFilter.Routes.Writer.CommentMarkerFoundRoute(c.Resolve<WordFilter.Services.MarkupDataEventsPublisherService>()));
            container.Register(c => new WordFilter.Routes.Writer.RevisionMarkerFoundRoute(c.Resolve<WordFilter.Consumers.Writer.RevisionMarkerConsumer>(), c.Resolve<WordFilter.Consumers.Writer.FeedbackCommentConsumer>()));
            // Diagram paragraph content needs the diagram points and hyperlink writer contexts. It
            // also needs ParseStringToEntitiesService, a core service that
            // FieldWithContentControlRoute receives too.
            container.Register(c => new WordFilter.Routes.Writer.DiagramStructureParagraphContentRoute(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Context.DrawingML.DiagramPointsWriterContext>(), c.Resolve<WordFilter.Context.HyperlinkWriterContext>(), c.Resolve<OfficeCore.Services.ParseStringToEntitiesService>(), c.Resolve<WordFilter.Services.ParagraphTextConversionService>()));
            container.Register(c => new WordFilter.Routes.Writer.ParagraphPropertiesContentRoute(c.Resolve<WordFilter.Consumers.Writer.ParagraphPropertiesConsumer>()));
            container.Register(c => new WordFilter.Routes.Writer.ParagraphPropertiesReferenceContentWriterRoute(() => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Context.DocxWriterContext>()));
            container.Register(c => new WordFilter.Routes.Writer.TableAlternativeTextWriterRoute(c.Resolve<WordFilter.Services.TableAlternativeTextWriterService>()));
            // Table structure reads both the table writer context and the general writer context;
            // the TextWriter again arrives as a delegate.
            container.Register(c => new WordFilter.Routes.Writer.TableStructureParagraphUnitRoute(c.Resolve<WordFilter.Context.TableWriterContext>(), c.Resolve<WordFilter.Context.DocxWriterContext>(), () => c.Resolve<global::System.IO.TextWriter>()));
            container.Register(c => new WordFilter.Routes.Writer.FieldContentRoute(c.Resolve<WordFilter.Services.Field.FieldMarkupDataEventsPublisher>()));
            // Depends on ContentControlParagraphWriterService, the last registration in this
            // method. This works only because resolution is deferred until the route itself is
            // resolved.
            container.Register(c => new WordFilter.Routes.Writer.FieldWithContentControlRoute(c.Resolve<WordFilter.Consumers.Writer.ParagraphPropertiesConsumer>(), c.Resolve<WordFilter.Routes.Writer.ContentControlParagraphWriterService>(), c.Resolve<OfficeCore.Services.ParseStringToEntitiesService>(), c.Resolve<WordFilter.Services.ParagraphUnitEventsPublisherService>()));
            container.Register(c => new WordFilter.Routes.Writer.ReplaceRelationshipTargetContentRoute(c.Resolve<WordFilter.Consumers.Writer.ReplaceHyperlinkTargetConsumer>()));
            // This writer route reads DocxParserContext from the writer's container, as do the
            // styles, language and directionality routes near the end.
            container.Register(c => new WordFilter.Routes.Writer.FallbackEntityRoute(c.Resolve<WordFilter.Context.DocxParserContext>(), () => c.Resolve<global::System.IO.TextWriter>()));
            container.Register(c => new WordFilter.Routes.Writer.InitializeEntityWasAlreadyHandledRoute(c.Resolve<WordFilter.Context.DocxWriterContext>()));
            // The second single-instance route built over IllustrationWriterBufferContext.
            container.Register(c => new WordFilter.Routes.Writer.Illustrations.IllustrationEntitiesCollectorRoute(c.Resolve<WordFilter.Context.IllustrationWriterBufferContext>())).AsSingleInstance();
            container.Register(c => new WordFilter.Routes.Writer.Illustrations.AlternateContentFallbackRoute(c.Resolve<WordFilter.Context.IllustrationWriterContext>()));
            container.Register(c => new WordFilter.Routes.Writer.SwitchParagraphUnitRoute(c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Context.ContentControls.ContentControlWriterContext>(), c.Resolve<WordFilter.Context.HeaderAndFooterWriterContext>()));
            // The paragraph unit comes through a delegate, so the route sees whichever unit the
            // container returns at each call rather than one fixed at construction.
            container.Register(c => new WordFilter.Routes.Writer.StructuredDocumentTagRoute(c.Resolve<WordFilter.Routes.Writer.ContentControlParagraphWriterService>(), () => c.Resolve<global::Garletor.FileTypeSupport.Framework.BilingualApi.IParagraphUnit>(), c.Resolve<WordFilter.Context.DocxWriterContext>()));
            container.Register(c => new WordFilter.Routes.Writer.CommentEntityTypeRoute(c.Resolve<WordFilter.Context.DocxWriterContext>()));
            // The comment, bookmark and custom track changes entity routes follow one pattern: the
            // writer context, ReplaceTargetContentService and a TextWriter delegate. The bookmark
            // route adds BookmarkService.
            container.Register(c => new WordFilter.Routes.Writer.CommentEntitiesRoute(c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Services.ReplaceTargetContentService>(), () => c.Resolve<global::System.IO.TextWriter>()));
            container.Register(c => new WordFilter.Routes.Writer.BookmarkEntitiesRoute(c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Services.ReplaceTargetContentService>(), c.Resolve<WordFilter.Services.BookmarkService>(), () => c.Resolve<global::System.IO.TextWriter>()));
            container.Register(c => new WordFilter.Routes.Writer.CustomTrackChangesEntitiesRoute(c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Services.ReplaceTargetContentService>(), () => c.Resolve<global::System.IO.TextWriter>()));
            container.Register(c => new WordFilter.Routes.Writer.PermissionsRoute(c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<OfficeCore.Context.EntityScopeContext>()));
            container.Register(c => new WordFilter.Routes.Writer.Illustrations.SignatureLineRoute(c.Resolve<WordFilter.Services.ParagraphTextConversionService>(), c.Resolve<WordFilter.Context.DocxWriterContext>(), () => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Context.IllustrationWriterContext>()));
            // The third single-instance route. The ReplaceTargetContentService it takes is also
            // given to the pause, comment, bookmark and custom track changes routes.
            container.Register(c => new WordFilter.Routes.Writer.ReplaceTargetContentRoute(c.Resolve<WordFilter.Context.DocxParserContext>(), c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Services.ReplaceTargetContentService>(), c.Resolve<WordFilter.Services.ParagraphUnitEventsPublisherService>(), c.Resolve<WordFilter.Services.BidiService>())).AsSingleInstance();
            // DocumentParser is resolved only when the route invokes the delegate, not when the
            // route is built.
            container.Register(c => new WordFilter.Routes.Writer.PauseWriterRoute(c.Resolve<WordFilter.Services.ReplaceTargetContentService>(), () => c.Resolve<WordFilter.Services.DocumentParser>()));
            container.Register(c => new WordFilter.Routes.Writer.StylesFontsRoute(c.Resolve<WordFilter.Context.DocxParserContext>(), c.Resolve<WordFilter.Consumers.Writer.StylesFontsConsumer>()));
            container.Register(c => new WordFilter.Routes.Writer.ChangeLanguageRoute(c.Resolve<WordFilter.Context.DocxParserContext>(), c.Resolve<WordFilter.Consumers.Writer.ChangeLanguageConsumer>()));
            container.Register(c => new WordFilter.Routes.Writer.DirectionalityEntityRoute(c.Resolve<WordFilter.Context.DocxParserContext>(), c.Resolve<WordFilter.Services.FormattingService>()));
            // Registered last, yet used by FieldWithContentControlRoute and
            // StructuredDocumentTagRoute. Like those routes, it resolves the paragraph unit and
            // the TextWriter through delegates.
            container.Register(c => new WordFilter.Routes.Writer.ContentControlParagraphWriterService(() => c.Resolve<global::Garletor.FileTypeSupport.Framework.BilingualApi.IParagraphUnit>(), () => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.Illustrations.OldApproach.WriteInnerXmlService>()));
        }
    }
}
