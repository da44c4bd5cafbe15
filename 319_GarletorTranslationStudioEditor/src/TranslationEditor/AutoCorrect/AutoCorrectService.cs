/*
 * Turns a key press in the target editor into an autocorrect suggestion and then writes that
 * suggestion back into the document. Execute filters out keys and selections it cannot handle and
 * rebuilds the plain segment text as it will read once the key is applied. It then asks a language
 * provider for a correction at the caret. Ctrl+Z instead records an exclusion for the segment.
 * ApplyAutoCorrect takes a result from Execute, drops it if it changes nothing or is excluded,
 * maps its segment-wide character offsets onto a text node range, and replaces that range. The
 * exclusion store and the cached language provider are shared across calls.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.AutoCorrect.Api;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.AutoCorrect;

internal class AutoCorrectService
{
    private readonly IAutoCorrectProviderFactory _autoCorrectProviderFactory;
    /// <summary>
    /// Set on the first successful lookup in TryAutoCorrect and never replaced afterwards, so later
    /// calls reuse the provider for the language looked up first.
    /// </summary>
    private ILanguageAutoCorrectProvider _languageAutoCorrectProvider;
    private readonly ITranslatableDocument _document;
    private readonly ITextExtractor _textExtractor;
    private readonly ILogger _log;
    /// <summary>
    /// Filled by undo key presses in Execute and checked by ApplyAutoCorrect before a replacement
    /// is made.
    /// </summary>
    private readonly AutoCorrectExclusions _exclusions = new();
    public AutoCorrectService(ITranslatableDocument document, ITextExtractor textExtractor, ILogger log,
        IAutoCorrectProviderFactory autoCorrectProviderFactory)
    {
        _textExtractor = textExtractor;
        _document = document;
        _log = log;
        _autoCorrectProviderFactory = autoCorrectProviderFactory;
    }

    /// <summary>
    /// Returns null when the preconditions reject the key, on Ctrl+Z, or on any exception, which is
    /// logged as a warning; otherwise it returns the provider's result for the text with the key
    /// applied.
    /// </summary>
    public AutoCorrectResult Execute(ISegmentContainerNode segmentNode, IContentSelection selection,
        KeyEventArgs key, KeyPressEventArgs keyChar)
    {
        try
        {
            if (!Preconditions(segmentNode, selection, key))
            {
                return null;
            }

            var segmentText = _textExtractor.GetPlainText(segmentNode.Segment);
            var selectionRange = GetRangeSelection(segmentNode, selection);

            // A non-empty selection is removed first because the typed character replaces it. For
            // example, with "abcd" and range (1,3) the text becomes "ad", and inserting 'x' at 1
            // gives "axd".
            if (!selection.IsEmpty)
            {
                try
                {
                    segmentText = segmentText.Remove(selectionRange.Start,
                        Math.Abs(selectionRange.End - selectionRange.Start));
                }
                catch
                {
                    _log.LogInformation("AutoCorrect remove: '{text}' S: {start}, E: {end}", segmentText,
                        selectionRange.Start, selectionRange.End);
                    // Rethrown after logging so the outer catch records the warning and Execute
                    // returns null.
                    throw;
                }
            }

            segmentText = segmentText.Insert(selectionRange.Start, keyChar.KeyChar.ToString());
            // Start now sits just past the inserted character, which is the caret position handed
            // to the provider; in the "axd" example it becomes 2.
            selectionRange.Start++;

            var isUndo = key.KeyCode == Keys.Z && (key.Modifiers & Keys.Control) != 0;
            if (isUndo)
            {
                // The entry keeps the text with the key applied, together with the raw node text
                // offsets of the selection rather than the segment-wide range.
                var exception =
                    new AutoCorrectExclusionEntry(segmentText, (int)selection.From.TextOffset,
                        (int)selection.Upto.TextOffset);

                var id = segmentNode.Segment.Properties.Id;
                if (!_exclusions.Exists(id.Id, exception))
                {
                    _exclusions.Add(id.Id, exception);
                }

                MoveToSelectionEnd(selection);
                return null;
            }

            return TryAutoCorrect(segmentText, selectionRange.Start);
        }
        catch (Exception e)
        {
            _log.LogWarning(e, "AutoCorrect exception occurred.");
        }

        return null;
    }

    /// <summary>
    /// Re-reads the current segment text and applies a result only if it differs from the text, is
    /// not an exclusion, and maps to a valid range. Errors, including the one thrown by
    /// SelectContentForAutoCorrect, are logged and swallowed.
    /// </summary>
    public void ApplyAutoCorrect(AutoCorrectResult autoCorrectResult, ISegmentContainerNode segmentNode)
    {
        if (autoCorrectResult == null)
            return;

        try
        {
            var id = segmentNode.Segment.Properties.Id;
            var text = _textExtractor.GetPlainText(segmentNode.Segment);

            if (!AutoCorrectResultDiffersFromOriginalText(text, autoCorrectResult))
                return;

            AutoCorrectContentSelection autoCorrectContentSelection =
                SelectContentForAutoCorrect(segmentNode, autoCorrectResult);

            if (_exclusions.IsException(id.Id, text, autoCorrectResult))
                return;

            if (autoCorrectContentSelection.ContentRange.IsValid)
            {
                var range = _document.ReplaceTargetRangeWithText(autoCorrectContentSelection.ContentRange,
                    autoCorrectResult.Text, "AutoCorrect");
                MoveSelection(range, autoCorrectResult);
            }
        }
        catch (Exception e)
        {
            _log.LogWarning(e, "AutoCorrect exception occurred.");
        }
    }

    /// <summary>
    /// EndOffset is inclusive, so the fragment length is End - Start + 1; Start 4 and End 6 compare
    /// three characters. Offsets that fall outside the text make Substring throw, and that case
    /// counts as differing.
    /// </summary>
    private static bool AutoCorrectResultDiffersFromOriginalText(string originalText, AutoCorrectResult autoCorrectResult)
    {
        if (string.IsNullOrEmpty(autoCorrectResult.Text))
            return false;

        try
        {
            var originalFragment =
                originalText.Substring(autoCorrectResult.StartOffset,
                    autoCorrectResult.EndOffset - autoCorrectResult.StartOffset + 1);
            return string.CompareOrdinal(originalFragment, autoCorrectResult.Text) != 0;
        }
        catch
        {
            return true;
        }
    }

    /// <summary>
    /// Rejects paste, Delete and Backspace, the arrow, Home, End and page keys, selections whose
    /// end nodes differ and do not share a parent, and locked segments.
    /// </summary>
    private bool Preconditions(ISegmentContainerNode segmentNode, IContentSelection selection, KeyEventArgs key)
    {
        var paste = key.KeyCode == Keys.V && (key.Modifiers & Keys.Control) != 0;
        if (paste)
        {
            return false;
        }

        var delete = key.KeyCode == Keys.Delete || key.KeyCode == Keys.Back;
        if (delete)
        {
            return false;
        }

        var isNav = key.KeyCode == Keys.Right || key.KeyCode == Keys.Left ||
                    key.KeyCode == Keys.Up || key.KeyCode == Keys.Down ||
                    key.KeyCode == Keys.Home || key.KeyCode == Keys.End ||
                    key.KeyCode == Keys.PageUp || key.KeyCode == Keys.PageDown;
        if (isNav)
        {
            return false;
        }

        var from = selection.From.Node;
        var to = selection.Upto.Node;

        if ((from != to) && (from.Parent != to.Parent))
        {
            return false;
        }

        if (segmentNode.Segment.Properties.IsLocked)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Walks the content nodes from the segment start and adds up the text lengths before the From
    /// and Upto nodes, then adds each node's own offset. With text nodes "Hello " and "world" and
    /// From at offset 2 in "world", start is 6 + 2 = 8. Text inside deletion revision markers is
    /// left out of the sums. Such a node can still supply its offset, because the match checks run
    /// before the skip. The walk stops once both ends are found or the nodes run out.
    /// </summary>
    private static (int Start, int End) GetRangeSelection(ISegmentContainerNode segmentNode,
        IContentSelection selection)
    {
        var iterator = new ContentNodeIterator(segmentNode.StartNode);
        long start = 0;
        long end = 0;
        var spanStart = false;
        var spanEnd = false;

        while (!spanStart || !spanEnd)
        {
            if (!iterator.Next())
            {
                break;
            }

            var curr = iterator.CurrentNode;

            if (curr == selection.From.Node)
            {
                start += selection.From.TextOffset;
                spanStart = true;
            }

            if (curr == selection.Upto.Node)
            {
                end += selection.Upto.TextOffset;
                spanEnd = true;
            }

            if (curr is ITextNode textNode)
            {
                if (textNode.Item.Parent is RevisionMarker revisionMarker)
                {
                    if (revisionMarker.Properties.RevisionType == Garletor.FileTypeSupport.Framework.BilingualApi.RevisionType.Delete)
                    {
                        continue;
                    }
                }

                start += spanStart ? 0 : textNode.Text.Properties.Text.Length;
                end += spanEnd ? 0 : textNode.Text.Properties.Text.Length;
            }
        }

        // Convert from <from,to> to <start,end>
        return start >= end ? ((int)end, (int)start) : ((int)start, (int)end);
    }

    /// <summary>
    /// Places the caret after the replaced range plus KeepCursorDistance, minus one when
    /// KeepCursorPosition is set. A distance of 3 then puts the caret 2 characters past the end. If
    /// the range end is not a text node, the caret is measured from the end of the start node's
    /// text. The caret moves only in a side-by-side editing view and only to a valid position.
    /// </summary>
    private void MoveSelection(ContentRange range, AutoCorrectResult autoCorrectResult)
    {
        var startNode = range.From.Node as ITextNode;
        var cursorDistance = autoCorrectResult.KeepCursorDistance;
        if (autoCorrectResult.KeepCursorPosition && (autoCorrectResult.KeepCursorDistance > 0))
        {
            cursorDistance--;
        }

        var endPos = range.Upto.Node is ITextNode endNode
            ? new Position(endNode, range.Upto.TextOffset + cursorDistance)
            : new Position(startNode, startNode.Text.Properties.Text.Length + cursorDistance);
        if (!endPos.IsValid)
        {
            return;
        }

        if (_document.ActiveView is SideBySideDocumentEditingView editor)
        {
            editor.SideBySideEditor.Target.Selection.MoveTo(new ContentRange(endPos, endPos));
        }
    }

    /// <summary>
    /// Collapses the target selection to a caret at its Upto end; it does nothing outside a
    /// side-by-side view.
    /// </summary>
    private void MoveToSelectionEnd(IContentSelection selection)
    {
        if (_document.ActiveView is SideBySideDocumentEditingView editor)
        {
            var node = selection.Upto.Node as ITextNode;
            var pos = new Position(node, selection.Upto.TextOffset);
            editor.SideBySideEditor.Target.Selection.MoveTo(new ContentRange(pos, pos));
        }
    }

    /// <summary>
    /// Maps the result's segment-wide offsets onto one text node. It keeps a running text length
    /// and stops at the first text node whose running end passes StartOffset. Offsets are then made
    /// relative by subtracting the length before that node, which stays 0 for the first text node.
    /// With nodes "abc" and "defg" and offsets 4 to 5, the second node is chosen, parentLocation is
    /// 3, and the offsets become 1 and 2.
    /// </summary>
    private static AutoCorrectContentSelection SelectContentForAutoCorrect(ISegmentContainerNode segmentNode,
        AutoCorrectResult autoCorrectResult)
    {
        var location = 0;
        var parentLocation = 0;
        var parentLocationPrev = 0;
        var isFirstLocation = true;
        ITextNode node = null;
        var nodeIterator = new ContentNodeIterator(segmentNode.StartNode);
        while (nodeIterator.Next())
        {
            node = nodeIterator.CurrentNode as ITextNode;

            if (node != null)
            {
                if (node.Item.Parent is RevisionMarker revisionMarker)
                {
                    if (revisionMarker.Properties.RevisionType == Garletor.FileTypeSupport.Framework.BilingualApi.RevisionType.Delete)
                    {
                        continue;
                    }
                }

                location += node.Text.Properties.Text.Length;
            }

            if (node != null && location > autoCorrectResult.StartOffset)
            {
                if (isFirstLocation)
                {
                    break;
                }

                parentLocation = parentLocationPrev;
                break;
            }

            if (node != null & isFirstLocation)
            {
                isFirstLocation = false;
            }

            parentLocationPrev = location;
        }

        var fromOffset = autoCorrectResult.StartOffset - parentLocation;
        var toOffset = autoCorrectResult.EndOffset - parentLocation;
        // If no text node passes StartOffset, node is whatever node was visited last with
        // parentLocation still 0; if that node is not text, the method throws.
        if (node == null)
        {
            throw new Exception(StringResources.ErrorAutoCorrectReplacement);
        }

        var from = new Position(node, fromOffset);
        if (!from.IsValid)
        {
            from = new Position(node);
        }

        // The end is exclusive. When both offsets are 0 and the node has more than one character,
        // the range is the first character. A one-character node, or a toOffset on the last
        // character without KeepCursorPosition, ends at the next sibling. Otherwise the end is
        // toOffset + 1, pulled back by KeepCursorDistance when KeepCursorPosition is set; for
        // example, toOffset 5 and distance 2 give 4.
        var nodeTextLength = node.Text.Properties.Text.Length;
        Position upto = null;
        var nextSiblingNode = node.NextSibling as IAbstractContentNode;

        if (toOffset == 0)
        {
            if (nodeTextLength > 1)
            {
                upto = fromOffset == 0 && toOffset == 0 ? new Position(node, 1) : new Position(node, toOffset);
            }
            else
            {
                if (nextSiblingNode != null)
                {
                    upto = new Position(nextSiblingNode);
                }
            }
        }
        else if (toOffset == nodeTextLength - 1 && !autoCorrectResult.KeepCursorPosition)
        {
            if (nextSiblingNode != null)
            {
                upto = new Position(nextSiblingNode);
            }
        }
        else
        {
            upto = autoCorrectResult.KeepCursorPosition
                ? new Position(node, toOffset + 1 - autoCorrectResult.KeepCursorDistance)
                : new Position(node, toOffset + 1);
        }

        // A missing or invalid end falls back to the next sibling, or to the start of a following
        // tag pair; if neither exists, upto stays as it was.
        if (upto is not { IsValid: true })
        {
            if (nextSiblingNode != null)
            {
                upto = new Position(nextSiblingNode);
            }
            else
            {
                if (node.NextSibling is ITagPairContainerNode tagPairContainerNode)
                {
                    upto = new Position(tagPairContainerNode.StartNode);
                }
            }
        }

        var range = new ContentRange(from, upto);
        return new AutoCorrectContentSelection(range, node);
    }

    /// <summary>
    /// Returns null when the target language is null, invalid or not supported by the factory's
    /// provider. Any failure is logged together with the text and also gives null.
    /// </summary>
    private AutoCorrectResult TryAutoCorrect(string text, int cursorPosition)
    {
        try
        {
            var targetLanguage = _document.Descriptor.TargetLanguage;

            if (targetLanguage.IsNullOrInvalid() ||
                !_autoCorrectProviderFactory.Provider.SupportsLanguage(targetLanguage.CultureInfo))
            {
                return null;
            }

            _languageAutoCorrectProvider ??=
                _autoCorrectProviderFactory.Provider.GetLanguageAutoCorrectProvider(targetLanguage.CultureInfo);
            return _languageAutoCorrectProvider?.AutoCorrect(text, cursorPosition);
        }
        catch (Exception e)
        {
            _log.LogWarning(e, "AutoCorrect failed for text '" + text + "'");
        }

        return null;
    }
}
