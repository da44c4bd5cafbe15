/*
 * Wires the writer-side consumers that handle placeholder tags into the container, then builds the
 * route that dispatches each placeholder to them. Every registration is a lambda factory, so the
 * Resolve calls inside it run only when that factory is invoked, not while Register executes.
 * Consumers get their writer as a delegate (`c.Resolve<System.IO.TextWriter>` without
 * parentheses), not a `TextWriter` instance. The route receives two groups of consumers: those
 * reached through a list of string-keyed Consume actions, and others passed to it directly as
 * constructor arguments.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    internal class PlaceholderFoundRegistrar
    {
        /// <summary>
        /// Expects every type named in the factories below to be resolvable by the time the
        /// factories run, including the contexts and services that are not registered here.
        /// </summary>
        public static void Register(Container container)
        {
            // This consumer is bound to the "SkippedContent" key in the action list below.
            container.Register(c => new NonTranslatablePlaceholderConsumer(
                                    c.Resolve<DocxWriterProcessingContext>(),
                                    c.Resolve<MarkupDataEventsPublisherService>(), 
                                    c.Resolve<GarletorFrameworkService>()));
            // Passing the Resolve method group converts it to a delegate, so the consumer fetches
            // the writer at call time rather than holding one writer from construction. The same
            // pattern repeats for every consumer below that takes a `TextWriter`.
            container.Register(c => new SymbolPlaceholderConsumer(
                                   c.Resolve<DocxWriterProcessingContext>(),
                                   c.Resolve<System.IO.TextWriter>,
                                   c.Resolve<FormattingService>(),
                                   c.Resolve<DrawingFormattingService>(),
                                   c.Resolve<DrawingFormattingMappingService>(),
                                   c.Resolve<ParseStringToEntitiesService>(),
                                   c.Resolve<PlaceholderContentFormattingService>()));
            // Unlike the symbol consumer, this one gets no drawing formatting services or entity
            // parsing; it gets only the writer, formatting, placeholder content formatting and the
            // writer processing context.
            container.Register(c => new SpecialCharactersConsumer(
                                   c.Resolve<System.IO.TextWriter>,
                                   c.Resolve<FormattingService>(),
                                   c.Resolve<PlaceholderContentFormattingService>(),
                                   c.Resolve<DocxWriterProcessingContext>()));
            // The special break consumer and the hyphen consumer below take the same two
            // dependencies. The break consumer is also bound to the "<w:br/>" key in the action
            // list.
            container.Register(c => new SpecialBreakConsumer(
                                   c.Resolve<System.IO.TextWriter>,
                                   c.Resolve<FormattingService>()));
            container.Register(c => new HyphenConsumer(
                                   c.Resolve<System.IO.TextWriter>,
                                   c.Resolve<FormattingService>()));
            // `IllustrationPlaceholderWriterService` is also resolved for the content control
            // consumer, so both consumers write illustrations through that service type.
            container.Register(c => new IllustrationPlaceholderConsumer(
                                   c.Resolve<IllustrationPlaceholderWriterService>()));
            // This consumer and the drawing variant below both use `SymbolPlaceholderService` and
            // `EntityConversionService`. This one formats through `FormattingService` and
            // `PlaceholderContentFormattingService`.
            container.Register(c => new SpecialFontConsumer(
                                   c.Resolve<DocxWriterProcessingContext>(),
                                   c.Resolve<System.IO.TextWriter>,
                                   c.Resolve<FormattingService>(),
                                   c.Resolve<SymbolPlaceholderService>(),
                                   c.Resolve<EntityConversionService>(),
                                   c.Resolve<PlaceholderContentFormattingService>()));
            // The drawing variant swaps in `DrawingFormattingService` and
            // `WordFormattingMappingService` and gets no placeholder content formatting service.
            container.Register(c => new DrawingSpecialFontConsumer(
                                   c.Resolve<DocxWriterProcessingContext>(),
                                   c.Resolve<System.IO.TextWriter>,
                                   c.Resolve<DrawingFormattingService>(),
                                   c.Resolve<WordFormattingMappingService>(),
                                   c.Resolve<SymbolPlaceholderService>(),
                                   c.Resolve<EntityConversionService>()));
            // These three consumers need only the writer delegate. Endnote and footnote references
            // are passed to the route directly; bookmarks are reached through the "bookmarkType"
            // key.
            container.Register(c => new EndnoteReferencePlaceholderConsumer(c.Resolve<System.IO.TextWriter>));
            container.Register(c => new FootnoteReferencePlaceholderConsumer(c.Resolve<System.IO.TextWriter>));
            container.Register(c => new BookmarkPlaceholderConsumer(c.Resolve<System.IO.TextWriter>));
            // Simple fields also get paragraph text conversion and the field writer context, which
            // the complex field consumer below does not take.
            container.Register(c => new SimpleFieldPlaceholderConsumer(
                                   c.Resolve<System.IO.TextWriter>,
                                   c.Resolve<FieldContentFormattingProcessorService>(),
                                   c.Resolve<ParagraphTextConversionService>(),
                                   c.Resolve<FieldWriterProcessingContext>(),
                                   c.Resolve<CorePropertiesWriterProcessingContext>()));
            container.Register(c => new ComplexFieldPlaceholderConsumer(
                                   c.Resolve<System.IO.TextWriter>,
                                   c.Resolve<FieldContentFormattingProcessorService>(),
                                   c.Resolve<CorePropertiesWriterProcessingContext>()));
            // Within this registrar, this service is consumed only by the extracted-text complex
            // field consumer. It combines an instruction text processor with paragraph text
            // conversion.
            container.Register(c => new ReplaceSourceWithTargetInInstructionTextService(
                                   c.Resolve<Garletor.FileTypeSupport.Filters.MicrosoftOffice.InstructionTextProcessors.ExtractDisplayAndValueTextProcessor>(),
                                   c.Resolve<ParagraphTextConversionService>()));
            // Its only dependency is the markup data events publisher.
            container.Register(c => new HiddenPlaceholderProcessorService(
                                   c.Resolve<MarkupDataEventsPublisherService>()));
            // Has the widest dependency set of the field consumers. It pulls in the field writer
            // context, the events publisher, the active content paragraph service and the two
            // services registered just above.
            container.Register(c => new ExtractedTextComplexFieldPlaceholderConsumer(
                                   c.Resolve<System.IO.TextWriter>,
                                   c.Resolve<FieldWriterProcessingContext>(),
                                   c.Resolve<FieldContentFormattingProcessorService>(),
                                   c.Resolve<MarkupDataEventsPublisherService>(),
                                   c.Resolve<ActiveContentParagraphService>(),
                                   c.Resolve<ReplaceSourceWithTargetInInstructionTextService>(),
                                   container.Resolve<HiddenPlaceholderProcessorService>()));
            // Comment range placeholders go to the route directly; equations are reached through
            // the "MathEquation" key.
            container.Register(c => new CommentRangePlaceholderConsumer(c.Resolve<System.IO.TextWriter>));
            container.Register(c => new EquationPlaceholderConsumer(c.Resolve<System.IO.TextWriter>));
            // This one consumer is bound to two keys in the action list, "Type" and
            // "FullSdtContentInnerXml", through two separate Resolve calls.
            container.Register(c => new ContentControlPlaceholderConsumer(
                                   c.Resolve<ContentControlWriterContext>(),
                                   c.Resolve<ContentControlTagWriterService>(),
                                   c.Resolve<IllustrationPlaceholderWriterService>(),
                                   c.Resolve<ParagraphUnitEventsPublisherService>(),
                                   c.Resolve<WriteInnerXmlService>(),
                                   c.Resolve<System.IO.TextWriter>));
            // Builds a fresh list on each call, resolving each consumer and binding its Consume
            // method to that instance. A list of pairs keeps the keys in the order written and,
            // unlike a dictionary, would not reject a repeated key. For example, "<w:br/>" maps to
            // `SpecialBreakConsumer.Consume`, and "MathEquation" maps to
            // `EquationPlaceholderConsumer.Consume`.
            var actionListFunc = new System.Func<Container, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>>>(c =>
             {
                 return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>>
                   {
                         new System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>("SkippedContent", c.Resolve<NonTranslatablePlaceholderConsumer>().Consume),
                         new System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>("SimpleFieldStartTag", c.Resolve<SimpleFieldPlaceholderConsumer>().Consume),
                         new System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>("ComplexFieldStartSection", c.Resolve<ComplexFieldPlaceholderConsumer>().Consume),
                         new System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>("ExtractTextComplexFieldStartSection", c.Resolve<ExtractedTextComplexFieldPlaceholderConsumer>().Consume),
                         new System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>("bookmarkType", c.Resolve<BookmarkPlaceholderConsumer>().Consume),
                         new System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>("<w:br/>", c.Resolve<SpecialBreakConsumer>().Consume),
                         new System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>("Type", c.Resolve<ContentControlPlaceholderConsumer>().Consume), 
                         new System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>("IllustrationPlaceholderContent", c.Resolve<IllustrationPlaceholderConsumer>().Consume),
                         new System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>("FullSdtContentInnerXml", c.Resolve<ContentControlPlaceholderConsumer>().Consume),
                         new System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>("MathEquation", c.Resolve<EquationPlaceholderConsumer>().Consume),
                         new System.Collections.Generic.KeyValuePair<string, System.Action<Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag>>("<object/>", c.Resolve<EmbeddedObjectPlaceholderConsumer>().Consume)
                   };
             });
            // The action list is built inside this factory, so each time the route is resolved the
            // keyed consumers are resolved again. The consumers that are not in the list are
            // passed as separate constructor arguments, followed by the writer delegate.
            container.Register(c => new PlaceholderFoundRoute(actionListFunc.Invoke(c),
                                  c.Resolve<SpecialFontConsumer>(),
                                  c.Resolve<SpecialCharactersConsumer>(),
                                  c.Resolve<SymbolPlaceholderConsumer>(),
                                  c.Resolve<HyphenConsumer>(),
                                  c.Resolve<DrawingSpecialFontConsumer>(),
                                  c.Resolve<EndnoteReferencePlaceholderConsumer>(),
                                  c.Resolve<FootnoteReferencePlaceholderConsumer>(),
                                  c.Resolve<CommentRangePlaceholderConsumer>(),
                                  c.Resolve<PositionalTabConsumer>(),
                                  c.Resolve<System.IO.TextWriter>));
        }
    }
}
