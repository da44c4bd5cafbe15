/*
 * Writes a complex field back to the document for a placeholder whose text was extracted for
 * translation. Consume checks the placeholder's sort order tags and looks up its paragraph units.
 * It then writes in a fixed order: comment start markers, a segment start, the field start section
 * with target instruction text and processed formatting, a segment end, the content section, and
 * comment end markers. Only the first paragraph unit drives the segment start and end, while the
 * comment markers use all of them.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.FIeld
{
    internal class ComplexFieldPlaceholderWithExtractedTextConsumer
    {
        private readonly FieldContentFormattingProcessorService _fieldContentFormattingProcessorService;
        private readonly HiddenPlaceholderProcessorService _hiddenPlaceholderProcessorService;
        private readonly FieldContentWriterService _fieldContentWriterService;
        private readonly CommentMarkerWriterService _commentMarkerWriterService;
        private readonly ReplaceSourceWithTargetInInstructionTextService _replaceSourceWithTargetInInstructionTextService;
        private readonly IndexSortOrderTagValidationService _indexSortOrderTagValidationService;

        public ComplexFieldPlaceholderWithExtractedTextConsumer(FieldContentFormattingProcessorService fieldContentFormattingProcessorService,
            ReplaceSourceWithTargetInInstructionTextService replaceSourceWithTargetInInstructionTextService,
            HiddenPlaceholderProcessorService hiddenPlaceholderProcessorService,
            CommentMarkerWriterService commentMarkerWriterService, 
            FieldContentWriterService fieldContentWriterService,
            IndexSortOrderTagValidationService indexSortOrderTagValidationService)
        {
            _fieldContentFormattingProcessorService = fieldContentFormattingProcessorService;
            _replaceSourceWithTargetInInstructionTextService = replaceSourceWithTargetInInstructionTextService;
            _hiddenPlaceholderProcessorService = hiddenPlaceholderProcessorService;
            _commentMarkerWriterService = commentMarkerWriterService;
            _fieldContentWriterService = fieldContentWriterService;
            _indexSortOrderTagValidationService = indexSortOrderTagValidationService;
        }

        /// <summary>
        /// The nesting matters: the start section sits between the segment start and end, while the
        /// content section follows the segment end but stays inside the comment markers. When there
        /// are no paragraph units, FirstOrDefault passes null to both segment calls.
        /// </summary>
        public virtual void Consume(ComplexFieldPlaceholderFound placeholder)
        {
            // Validation runs before any output is written for this placeholder.
            _indexSortOrderTagValidationService.ValidateSortOrderTags(placeholder.TagId);
            var paragraphUnits = _replaceSourceWithTargetInInstructionTextService.GetParagraphUnits(placeholder, placeholder.FieldName);

            _hiddenPlaceholderProcessorService.PublishSegmentStart(paragraphUnits.FirstOrDefault());

            _commentMarkerWriterService.WriteStartOfCommentMarkers(paragraphUnits);

            WriteComplexFieldStartSection(placeholder);

            _hiddenPlaceholderProcessorService.PublishSegmentEnd(paragraphUnits.FirstOrDefault());

            WriteComplexFieldEndSection(placeholder);

            _commentMarkerWriterService.WriteEndOfCommentMarkers(paragraphUnits);
        }
        
        /// <summary>
        /// Builds the start section in two passes: first the instruction text is swapped from
        /// source to target, then that result, not the original, goes through formatting processing
        /// before it is written.
        /// </summary>
        private void WriteComplexFieldStartSection(ComplexFieldPlaceholderFound placeholder)
        {
            var updatedStartSection = _replaceSourceWithTargetInInstructionTextService.UpdateComplexFieldStartSection(placeholder);
            updatedStartSection = _fieldContentFormattingProcessorService.ProcessContentFormatting(updatedStartSection);
            _fieldContentWriterService.WriteTagContent(updatedStartSection);
        }

        private void WriteComplexFieldEndSection(ComplexFieldPlaceholderFound placeholder)
        {
            // A null or empty content section writes nothing, so a field without a content part
            // emits only its start section.
            if (!string.IsNullOrEmpty(placeholder.ContentSection))
            {
                _fieldContentWriterService.WriteTagContent(placeholder.ContentSection);
            }
        }
    }
}
