using System;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// What the user has typed at a suggestion site once a key is pressed there: the site's text up to the caret,
    /// with the character typed (not in the text yet).
    /// </summary>
    internal class ContextStringHelper
    {
        private readonly Position _caret;
        private readonly ISuggestionSite _site;

        public ContextStringHelper(Position caret, ISuggestionSite site)
        {
            _caret = caret;
            _site = site;
        }

        /// <summary>
        /// The typed text from the site's start to the caret, with <paramref name="ch"/> after it; the site then ends
        /// after the character.
        /// </summary>
        public string DetermineContextString(char ch, string textValue)
        {
            var end = _site.End;
            if (_caret != null && ReferenceEquals(_caret.Node, _site.Node))
            {
                end = (int)_caret.TextOffset;
            }
            else if (_caret != null && ReferenceEquals(_caret.Node?.PreviousSibling, _site.Node))
            {
                end = textValue?.Length ?? 0;
            }
            end = Math.Max(_site.Start, Math.Min(end, textValue?.Length ?? 0));
            var typed = textValue == null || _site.Start >= textValue.Length ? string.Empty : textValue.Substring(_site.Start, end - _site.Start);
            _site.End = end + 1;
            return typed + ch;
        }
    }
}
