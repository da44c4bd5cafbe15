/*
 * Pastes the current subsegment match into the active translatable document.
 * ApplyFragmentMatchResult goes from the editor service to the active document and view. It then
 * finds the subsegment matches view part through the studio's active window and replaces a target
 * range with text that GetTargetFragmentText rebuilds from the match's tokens. TokenPlainText
 * decides each token's text, so the offset arithmetic and the rebuilt string use the same
 * per-token lengths. A null service, a document that is not translatable, no active view or no
 * current search result makes the method return without editing.
 */
using System.Text;
using Garletor.Desktop.Platform;
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Subsegment
{
    public class EditorSubsegmentUtils
    {
        /// <summary>
        /// Replaces the target active segment or target selection with the target text of the selected result.
        /// </summary>
        public static void ApplyFragmentMatchResult(IEditorService editorService)
        {
            if (editorService == null)
            {
                return;
            }

            var doc = editorService.ActiveDocument as ITranslatableDocument;
            if (doc == null)
            {
                return;
            }

            var view = doc.ActiveView;
            if (view == null)
            {
                return;
            }

            var selectedSegmentNodeFromSelectedRange = GetSelectedSegmentNodeFromSelectedRange(view.ActiveTargetRange);
            // This is a reference comparison between the segment containing the start of the
            // selection and the active target segment.
            bool targetRangeIsEqualToTheActiveSegment = selectedSegmentNodeFromSelectedRange == view.ActiveTargetSegment;

            var editorView = StudioPlatform.Studio.ActiveWindow.Views["EditorView"] as IEditorView;
            // The null-conditional lets a missing view part entry fall through to the null search
            // result check below.
            var resultsViewModel = editorView.ViewParts["EditorView.SubsegmentMatchesViewPart"]?.ViewPart as ISubsegmentMatchesWindow;
            if (resultsViewModel?.CurrentSearchResult == null)
            {
                return;
            }

            // If the selection is outside the active segment, the range is collapsed at the
            // segment's end node, so nothing is overwritten and the fragment is inserted there.
            ContentRange rangeToSearchIn = targetRangeIsEqualToTheActiveSegment
                ? view.ActiveTargetRange
                // Add TargetSelection to ActiveSegment to find place to paste translation
                : new ContentRange(
                    view.ActiveTargetSegment.EndNode,
                    view.ActiveTargetSegment.EndNode
                );

            // replace the target range of the translatable in the range with text reading same as the search result
            doc.ReplaceTargetRangeWithTextAndMoveSelectionAtTheEnd(rangeToSearchIn, GetTargetFragmentText(resultsViewModel.CurrentSearchResult), StringResources.TranslatableDocument_ReplaceText_OperationName);
        }

        /// <summary>
        /// Climbs parent links from the range's start node until it finds a segment container. It
        /// returns null for a missing range, start or node, or when the top is reached without
        /// finding one. The start node itself is never tested.
        /// </summary>
        private static ISegmentContainerNode GetSelectedSegmentNodeFromSelectedRange(ContentRange contentRange)
        {
            if (contentRange == null || contentRange.From == null || contentRange.From.Node == null)
            {
                return null;
            }

            var node = contentRange.From.Node.Parent;
            while (!(node is ISegmentContainerNode))
            {
                node = node?.Parent;
                if (node == null)
                {
                    break;
                }
            }

            return node as ISegmentContainerNode;
        }

        /// <summary>
        /// Rebuilds the whole target segment as plain text and cuts out the matched token run. For
        /// example, tokens "The", " ", "red", " ", "car" with index 2 and count 3 give offset 4 and
        /// length 7, which returns "red car".
        /// </summary>
        internal static string GetTargetFragmentText(Garletor.LanguagePlatform.TranslationMemory.SubsegmentSearchResult result)
        {
            // prce holds the character offset of the first matched token, and rce holds the
            // character length of the matched run.
            var prce = 0;
            var rce = 0;

            for (var i = 0; i < result.TranslationTokenIndex; i++)
            {
                prce += TokenPlainText(result.MemoryTranslationUnit.TargetSegment.Tokens[i]).Length;
            }

            // Relies on TranslationTokenIndex plus TranslationTokenCount staying within Tokens.
            for (var i = 0; i < result.TranslationTokenCount; i++)
            {
                rce += TokenPlainText(result.MemoryTranslationUnit.TargetSegment.Tokens[result.TranslationTokenIndex + i]).Length;
            }

            var sb = new StringBuilder();
            foreach (var t in result.MemoryTranslationUnit.TargetSegment.Tokens)
            {
                sb.Append(TokenPlainText(t));
            }

            // The Substring lines up because every token adds exactly what TokenPlainText returns,
            // the same lengths summed above.
            return sb.ToString().Substring(prce, rce);
        }

        /// <summary>
        /// Non-tag tokens yield their Text. Text placeholder tags yield their text equivalent.
        /// Every other tag yields an empty string, so it adds no characters to the offsets or the
        /// output.
        /// </summary>
        public static string TokenPlainText(Token token)
        {
            if (!(token is TagToken tag))
            {
                return token.Text;
            }

            if (tag.Tag.Type != TagType.TextPlaceholder)
            {
                return string.Empty;
            }

            return tag.Tag.TextEquivalent;
        }
    }
}
