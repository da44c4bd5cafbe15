using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// Where the user is typing in the target: the text before the caret in its text node, and the prefixes the
    /// suggestions are matched against (the last word, the last two words, and so on, shortest first; lower case
    /// unless the preferences are case sensitive).
    /// </summary>
    public class EditingContext
    {
        /// <summary>
        /// The most words a prefix takes from before the caret.
        /// </summary>
        private const int MaxPrefixWords = 8;

        private readonly bool _caseSensitive;
        private readonly ISideBySideEditor _editor;
        private readonly string[] _prefixes;
        private readonly string _targetText;

        /// <param name="firstChar">The character just typed, or 0 when the suggestions are asked for without typing.</param>
        /// <param name="requireCaseResolving">Whether the prefixes are matched without regard to case even when the
        /// preferences are case sensitive.</param>
        /// <param name="incrementTextOffset">Whether <paramref name="firstChar"/> is not in the text yet (the context is
        /// made before the key is handled) and counts as typed after the caret.</param>
        public EditingContext(ISideBySideDocumentEditingView view, ISideBySideEditor editor, char firstChar, bool requireCaseResolving,
            bool incrementTextOffset, IIntellisensePreferenceGeneral generalPreference)
        {
            _editor = editor;
            _caseSensitive = generalPreference != null && generalPreference.CaseSensitive && !requireCaseResolving;
            SegmentPair = (view as ITranslatableDocumentEditingView)?.Document?.GetActiveSegmentPair();
            _targetText = SegmentPair?.Target?.ToString() ?? string.Empty;

            var typed = TextBeforeCaret(editor?.Target?.Selection?.From);
            if (incrementTextOffset && firstChar != 0)
            {
                typed += firstChar;
            }
            TypedText = typed;

            // A word starts after a white space; a prefix runs from a word's start to the caret.
            var starts = new List<int>();
            for (var i = typed.Length - 1; i >= 0 && starts.Count < MaxPrefixWords; i--)
            {
                if (!char.IsWhiteSpace(typed[i]) && (i == 0 || char.IsWhiteSpace(typed[i - 1])))
                {
                    starts.Add(i);
                }
            }
            if (typed.Length > 0 && char.IsWhiteSpace(typed[typed.Length - 1]))
            {
                // Nothing is being typed of a word.
                starts.Clear();
            }
            StartPositions = starts.ToArray();
            TextFragments = starts.Select(start => typed.Substring(start)).ToArray();
            _prefixes = TextFragments.Select(fragment => _caseSensitive ? fragment : fragment.ToLowerInvariant()).ToArray();
        }

        /// <summary>
        /// The segment pair being edited.
        /// </summary>
        public ISegmentPair SegmentPair { get; }

        /// <summary>
        /// The text of the caret's text node before the caret (with the character typed, when it is not in yet).
        /// </summary>
        public string TypedText { get; }

        /// <summary>
        /// Where each prefix starts in <see cref="TypedText"/>, shortest prefix first.
        /// </summary>
        public int[] StartPositions { get; }

        /// <summary>
        /// The prefixes as typed, shortest first.
        /// </summary>
        public string[] TextFragments { get; }

        public string[] GetAllPrefixes()
        {
            return _prefixes;
        }

        /// <summary>
        /// Whether a phrase completes what is typed: it starts with a prefix of at least
        /// <paramref name="minimumContextLength"/> characters and is longer than it.
        /// </summary>
        public bool IsPhraseASuggestionItem(string phrase, int minimumContextLength)
        {
            return !string.IsNullOrEmpty(phrase) && _prefixes.Any(prefix => prefix.Length >= minimumContextLength
                && phrase.Length > prefix.Length && phrase.StartsWith(prefix, Comparison));
        }

        /// <summary>
        /// The part of a phrase after the longest text it starts with that is typed before the caret (from a word's
        /// start), as the caret is now: what accepting it adds to what is typed.
        /// </summary>
        public string GetCompletion(string phrase)
        {
            if (string.IsNullOrEmpty(phrase))
            {
                return phrase;
            }
            var typed = _editor?.Target != null ? TextBeforeCaret(_editor.Target.Selection?.From) : TypedText;
            for (var start = 0; start < typed.Length; start++)
            {
                var typedPart = typed.Substring(start);
                if ((start == 0 || char.IsWhiteSpace(typed[start - 1])) && !char.IsWhiteSpace(typed[start])
                    && phrase.Length >= typedPart.Length && phrase.StartsWith(typedPart, Comparison))
                {
                    return phrase.Substring(typedPart.Length);
                }
            }
            return phrase;
        }

        /// <summary>
        /// How often a text is in the target segment.
        /// </summary>
        public int CountInTarget(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            var count = 0;
            for (var index = _targetText.IndexOf(text, Comparison); index >= 0; index = _targetText.IndexOf(text, index + text.Length, Comparison))
            {
                count++;
            }
            return count;
        }

        public bool TargetContains(string text)
        {
            return CountInTarget(text) > 0;
        }

        private StringComparison Comparison => _caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

        /// <summary>
        /// The text before a position in its text node; at a node after a text node (the end of the text), all the
        /// text node's text.
        /// </summary>
        internal static string TextBeforeCaret(Position caret)
        {
            ITextNode text;
            int offset;
            return FindTypedText(caret, out text, out offset) ? text.Text.Properties.Text.Substring(0, offset) : string.Empty;
        }

        /// <summary>
        /// The text node the caret is in or just after, and the caret's offset in it.
        /// </summary>
        internal static bool FindTypedText(Position caret, out ITextNode text, out int offset)
        {
            text = caret?.Node as ITextNode;
            offset = 0;
            if (text != null && caret.TextOffset > 0)
            {
                offset = (int)caret.TextOffset;
            }
            else
            {
                text = caret?.Node?.PreviousSibling as ITextNode;
                if (text == null)
                {
                    return false;
                }
                offset = text.Text.Properties.Text.Length;
            }
            return offset <= text.Text.Properties.Text.Length;
        }
    }
}
