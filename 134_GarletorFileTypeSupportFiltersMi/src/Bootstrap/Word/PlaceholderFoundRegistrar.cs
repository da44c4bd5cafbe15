/*
 * Registers the writer-side consumers that turn placeholders in the bilingual content back into
 * Word markup: symbols, content controls, comment ranges, and simple and complex fields. The field
 * consumers come in pairs, a plain one and a "WithExtractedText" one. The second variant also gets
 * services that replace source with target in instruction text and write comment markers. Most
 * dependencies come from the registrations in WriterRegistrar, so those must also be registered
 * before any of these is resolved.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
    using OfficeCore = global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
    using WordFilter = global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word;

    /// <summary>
    /// The consumers that write the placeholders of the bilingual content back as the markup they
    /// stand for.
    /// </summary>
    internal static class PlaceholderFoundRegistrar
    {
        /// <summary>
        /// Each registration builds its service with the constructor's dependencies from the
        /// container when it is first resolved; a service that keeps state between entities or
        /// paragraphs is a single instance, so every route sees the same one.
        /// </summary>
        public static void Register(Container container)
        {
            // The TextWriter comes through a Func, so it is looked up each time the consumer calls
            // it, not when the consumer is built. Both the Word and the DrawingML formatting
            // services are passed in, along with the service that formats placeholder content.
            container.Register(c => new WordFilter.Consumers.Writer.SymbolPlaceholderConsumer(c.Resolve<WordFilter.Context.DocxWriterContext>(), () => c.Resolve<global::System.IO.TextWriter>(), c.Resolve<WordFilter.Services.FormattingService>(), c.Resolve<WordFilter.Services.DrawingML.DrawingFormattingService>(), c.Resolve<WordFilter.Services.DrawingML.DrawingFormattingMappingService>(), c.Resolve<OfficeCore.Services.ParseStringToEntitiesService>(), c.Resolve<WordFilter.Services.PlaceholderContentFormattingService>()));
            // Takes two illustration paths: IllustrationPlaceholderWriterService from the
            // OldApproach namespace and IllustrationPlaceholderProcessor. It also takes
            // DefaultTextConsumer and ContentControlTagWriterService, which are registered by
            // WriterRegistrar.
            container.Register(c => new WordFilter.Consumers.Writer.ContentControls.ContentControlPlaceholderConsumer(c.Resolve<WordFilter.Context.ContentControls.ContentControlWriterContext>(), c.Resolve<WordFilter.Services.ContentControls.ContentControlTagWriterService>(), c.Resolve<WordFilter.Services.Illustrations.OldApproach.IllustrationPlaceholderWriterService>(), c.Resolve<WordFilter.Services.ParagraphUnitEventsPublisherService>(), c.Resolve<WordFilter.Services.Illustrations.OldApproach.WriteInnerXmlService>(), c.Resolve<WordFilter.Consumers.Writer.ContentControls.DefaultTextConsumer>(), c.Resolve<WordFilter.Context.DocxWriterContext>(), c.Resolve<WordFilter.Services.Illustrations.IllustrationPlaceholderProcessor>()));
            // Needs nothing but the deferred TextWriter, the same as CommentRangeWriterService.
            container.Register(c => new WordFilter.Consumers.Writer.CommentRangePlaceholderConsumer(() => c.Resolve<global::System.IO.TextWriter>()));
            // The plain simple-field consumer only writes the field content and processes its
            // formatting.
            container.Register(c => new WordFilter.Consumers.Writer.FIeld.SimpleFieldPlaceholderConsumer(c.Resolve<WordFilter.Services.Field.FieldContentWriterService>(), c.Resolve<WordFilter.Services.Field.FieldContentFormattingProcessorService>()));
            // Unlike the plain variant, this one writes target text into the instruction text and
            // writes comment markers, without the formatting processor.
            container.Register(c => new WordFilter.Consumers.Writer.FIeld.SimpleFieldPlaceholderWithExtractedTextConsumer(c.Resolve<WordFilter.Services.Field.FieldContentWriterService>(), c.Resolve<WordFilter.Services.Comment.ReplaceSourceWithTargetInInstructionTextService>(), c.Resolve<WordFilter.Services.DocxTextConversionService>(), c.Resolve<WordFilter.Services.Comment.CommentMarkerWriterService>()));
            // Complex fields are written through InstructionTextWriterProcessor together with the
            // same field writer and comment marker services.
            container.Register(c => new WordFilter.Consumers.Writer.FIeld.ComplexFieldPlaceholderConsumer(c.Resolve<WordFilter.InstructionTextProcessors.InstructionTextWriterProcessor>(), c.Resolve<WordFilter.Services.Field.FieldContentFormattingProcessorService>(), c.Resolve<WordFilter.Services.Field.FieldContentWriterService>(), c.Resolve<WordFilter.Services.Comment.CommentMarkerWriterService>()));
            // Adds HiddenPlaceholderProcessorService and IndexSortOrderTagValidationService to the
            // services the other complex-field consumer uses.
            container.Register(c => new WordFilter.Consumers.Writer.FIeld.ComplexFieldPlaceholderWithExtractedTextConsumer(c.Resolve<WordFilter.Services.Field.FieldContentFormattingProcessorService>(), c.Resolve<WordFilter.Services.Comment.ReplaceSourceWithTargetInInstructionTextService>(), c.Resolve<WordFilter.Services.HiddenPlaceholderProcessorService>(), c.Resolve<WordFilter.Services.Comment.CommentMarkerWriterService>(), c.Resolve<WordFilter.Services.Field.FieldContentWriterService>(), c.Resolve<WordFilter.Services.Field.IndexSortOrderTagValidationService>()));
        }
    }
}
