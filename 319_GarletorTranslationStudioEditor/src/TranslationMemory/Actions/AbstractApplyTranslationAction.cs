/*
 * Base class for editor actions that put a translation memory result or a fragment match into the
 * active segment. ApplyTranslation reads the current search result from the translation memory
 * window through the condition passed in. It then hands that result to the active document for the
 * active target segment. ApplyFragmentMatch passes the editor service straight to
 * EditorSubsegmentUtils.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Editor.Subsegment;
using Garletor.TranslationStudio.Editor.Util;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal abstract class AbstractApplyTranslationAction : AbstractAction
    {
        public void ApplyTranslation(bool shouldRetreiveNonRepairedResults, IActiveSegmentCondition condition)
        {
            // When the flag is set, the current result is first exchanged for the one
            // GetOriginalNonRepairedSearchResult returns; otherwise it is applied as it stands.
            // Both branches pass false as the third argument.
            if (shouldRetreiveNonRepairedResults)
            {
                var searchResultService = new SearchResultService();

                var nonRepairedSearchResult = searchResultService.GetOriginalNonRepairedSearchResult(condition.EditorService.TranslationMemoryWindow.CurrentSearchResult);

                condition.ActiveDocument.ApplySegmentTranslation(condition.ActiveView.ActiveTargetSegment,
                    nonRepairedSearchResult, false);
            }
            else
            {
                condition.ActiveDocument.ApplySegmentTranslation(condition.ActiveView.ActiveTargetSegment,
                    condition.EditorService.TranslationMemoryWindow.CurrentSearchResult, false);
            }
        }

        public void ApplyFragmentMatch(IEditorService editorService)
        {
            EditorSubsegmentUtils.ApplyFragmentMatchResult(editorService);
        }
    }
}
