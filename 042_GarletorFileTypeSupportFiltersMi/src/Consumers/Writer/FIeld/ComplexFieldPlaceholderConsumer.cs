/*
 * Writes one complex field from its placeholder message. The instruction text processor yields the
 * start section and the paragraph units tied to it. Comment markers for those units are opened
 * before the field and closed after it, so they enclose the whole field. Between them the start
 * section and then the field result are written as tag content.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.FIeld
{
    /// <summary>
    /// Writes a complex field whose instruction text has no texts taken out for translation: its
    /// start section (with the address and tooltip of a hyperlink, the text of a user information
    /// or SET field, the prompt of an ASK field translated), then its result.
    /// </summary>
    internal class ComplexFieldPlaceholderConsumer
    {
        private readonly InstructionTextWriterProcessor _instructionTextWriterProcessor;
        private readonly FieldContentFormattingProcessorService _fieldContentFormattingProcessorService;
        private readonly FieldContentWriterService _fieldContentWriterService;
        private readonly CommentMarkerWriterService _commentMarkerWriterService;

        public ComplexFieldPlaceholderConsumer(InstructionTextWriterProcessor instructionTextWriterProcessor,
            FieldContentFormattingProcessorService fieldContentFormattingProcessorService,
            FieldContentWriterService fieldContentWriterService,
            CommentMarkerWriterService commentMarkerWriterService)
        {
            _instructionTextWriterProcessor = instructionTextWriterProcessor;
            _fieldContentFormattingProcessorService = fieldContentFormattingProcessorService;
            _fieldContentWriterService = fieldContentWriterService;
            _commentMarkerWriterService = commentMarkerWriterService;
        }

        public virtual void Consume(ComplexFieldPlaceholderFound placeholder)
        {
            // The returned features carry both the start section to write and the paragraph units
            // whose comment markers surround it.
            var startContentFeatures = _instructionTextWriterProcessor.ProcessComplexFieldInstructionText(placeholder);
            _commentMarkerWriterService.WriteStartOfCommentMarkers(startContentFeatures.ParagraphUnits);

            // The start section passes through content formatting before it is written.
            _fieldContentWriterService.WriteTagContent(_fieldContentFormattingProcessorService.ProcessContentFormatting(startContentFeatures.StartSection));
            // A dirty placeholder's content section is written as it is. Otherwise it goes through
            // the same content formatting as the start section.
            var content = placeholder.IsDirty ? placeholder.ContentSection : _fieldContentFormattingProcessorService.ProcessContentFormatting(placeholder.ContentSection);
            _fieldContentWriterService.WriteTagContent(content);

            _commentMarkerWriterService.WriteEndOfCommentMarkers(startContentFeatures.ParagraphUnits);
        }
    }
}
