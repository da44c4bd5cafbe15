/*
 * Writes a simple field back out for a placeholder whose text was extracted, rebuilding its start
 * tag around the instruction text. The instruction text is replaced with its target version only
 * for listed field types, converted backward, and inserted into the start section. The start tag
 * and content section are then written between comment start and end markers taken from the
 * placeholder's paragraph units.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.FIeld
{
    internal class SimpleFieldPlaceholderWithExtractedTextConsumer
    {
        private readonly FieldContentWriterService _fieldContentWriterService;
        private readonly ReplaceSourceWithTargetInInstructionTextService _replaceSourceWithTargetInInstructionTextService;
        private readonly DocxTextConversionService _docxTextConversionService;
        private readonly CommentMarkerWriterService _publishCommentMarkerService;

        public SimpleFieldPlaceholderWithExtractedTextConsumer(FieldContentWriterService fieldContentWriterService,
            ReplaceSourceWithTargetInInstructionTextService replaceSourceWithTargetInInstructionTextService,
            DocxTextConversionService docxTextConversionService,
            CommentMarkerWriterService publishCommentMarkerService)
        {
            _fieldContentWriterService = fieldContentWriterService;
            _replaceSourceWithTargetInInstructionTextService = replaceSourceWithTargetInInstructionTextService;
            _docxTextConversionService = docxTextConversionService;
            _publishCommentMarkerService = publishCommentMarkerService;
        }

        public virtual void Consume(SimpleFieldPlaceholderFound placeholder)
        {
            var instructionText = placeholder.InstructionText;
            // The field name is uppercased before the lookup, and a null name skips the lookup
            // entirely, so such fields keep their source instruction text.
            if (placeholder.FieldName != null && FieldConstants.PlaceholderAndTranslatableInstrTextFieldTypes.ContainsKey(placeholder.FieldName.ToUpper()))
            {
                instructionText = _replaceSourceWithTargetInInstructionTextService.GetTargetInstructionText(placeholder, instructionText);
            }
            var simpleFieldStartTag = BuildSimpleFieldStartTag(placeholder.StartSection, instructionText);

            var paragraphUnits = _replaceSourceWithTargetInInstructionTextService.GetParagraphUnits(placeholder, placeholder.FieldName);
            _publishCommentMarkerService.WriteStartOfCommentMarkers(paragraphUnits);

            // Comment markers enclose both the start tag and the content section, so both sit
            // inside the markers.
            _fieldContentWriterService.WriteTagContent(simpleFieldStartTag);
            _fieldContentWriterService.WriteTagContent(placeholder.ContentSection);

            _publishCommentMarkerService.WriteEndOfCommentMarkers(paragraphUnits);
        }

        /// <summary>
        /// The start section acts as a composite format string: its {0} receives the converted
        /// instruction text, so any literal braces elsewhere in it must be doubled for
        /// string.Format to accept it.
        /// </summary>
        private string BuildSimpleFieldStartTag(string simpleFieldStartTagStringFormat, string instrText)
        {
            var convertedInstrText = _docxTextConversionService.ConvertBackward(instrText);
            return string.Format(simpleFieldStartTagStringFormat, convertedInstrText);
        }
    }
}
