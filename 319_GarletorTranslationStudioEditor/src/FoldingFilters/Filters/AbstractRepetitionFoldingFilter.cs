/*
 * Decides whether a segment is the first member of its repetition group in the active document,
 * for subclasses to use.
 */
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
    internal class AbstractRepetitionFoldingFilter
    {
        private readonly IEditorService _editorService;
        public AbstractRepetitionFoldingFilter(IEditorService editorService)
        {
            _editorService = editorService;
        }
        
        /// <summary>
        /// Returns false when the active document is not translatable, when it has no native
        /// bilingual document, or when the segment has no translation origin.
        /// </summary>
        protected bool IsFirstOccurrence(ISegment segment)
        {
            if (!(_editorService.ActiveDocument is ITranslatableDocument translatableDocument) || translatableDocument.NativeBilingualDocument == null || segment.Properties.TranslationOrigin == null) return false;
            var currentParagraphId = segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id;
            var repetitions = translatableDocument.NativeBilingualDocument.DocumentProperties.Repetitions.GetRepetitions(segment.Properties.TranslationOrigin.RepetitionTableId);
            if (repetitions != null && repetitions.Any())
            {
                // Entry 0 of the group counts as the first occurrence. Both its paragraph unit id
                // and its segment id must match this segment.
                if (repetitions[0].First.Id == currentParagraphId)
                {
                    return repetitions[0].Second.Id == segment.Properties.Id.Id;
                }
            }
            return false;
        }
    }
}
