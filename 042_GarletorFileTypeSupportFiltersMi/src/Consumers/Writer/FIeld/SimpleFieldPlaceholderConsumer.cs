/*
 * Writes a simple field placeholder back out as its start section followed by its content section,
 * both through the field content writer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.FIeld
{
    internal class SimpleFieldPlaceholderConsumer
    {
        private readonly FieldContentWriterService _fieldContentWriterService;
        private readonly FieldContentFormattingProcessorService _fieldContentFormattingProcessorService;

        public SimpleFieldPlaceholderConsumer(FieldContentWriterService fieldContentWriterService, FieldContentFormattingProcessorService fieldContentFormattingProcessorService)
        {
            _fieldContentWriterService = fieldContentWriterService;
            _fieldContentFormattingProcessorService = fieldContentFormattingProcessorService;
        }

        public virtual void Consume(SimpleFieldPlaceholderFound placeholder)
        {
            // A dirty placeholder's content is written exactly as stored, and only a clean one
            // goes through formatting processing. The start section is never processed, and it is
            // always written before the content.
            var content = placeholder.IsDirty ? placeholder.ContentSection : _fieldContentFormattingProcessorService.ProcessContentFormatting(placeholder.ContentSection);
            _fieldContentWriterService.WriteTagContent(placeholder.StartSection);
            _fieldContentWriterService.WriteTagContent(content);
        }
    }
}
