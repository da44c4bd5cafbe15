/*
 * Holds what aligning the active target segment produced: the file-based memory used, the aligned
 * translation unit, and the segment's validation status before any tag repair.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.AutoInsertTags
{
    public class AlignTuResult 
    {
        public IFileBasedTranslationMemory TranslationMemory { get; set; }
        public TranslationUnit TranslationUnit { get; set; }
        public TargetSegmentValidationStatus OriginalTargetSegmentValidationStatus { get; set; }
    }
}
