/*
 * Builds one HTML fragment from a PO text value. It can strip one surrounding quote from each end,
 * escapes the text, re-adds the quotes highlighted, prefixes a highlighted keyword, and wraps
 * everything in the given tags. Every step rewrites _text, so a second FormatForHtml call formats
 * the already formatted result again.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.PO.Preview
{
    internal class POHtmlTag
    {
        private string _text;
        private readonly string _leadingTag;
        private readonly string _trailingTag;
        private readonly string _keyword;
        private const string Quotes = "\"";
 
        public POHtmlTag(string leadingTag, string text, string trailingTag, string keyword = null)
        {
            _text = text;
            _leadingTag = leadingTag;
            _trailingTag = trailingTag;
            _keyword = keyword;
        }

        private void RemoveOriginalQuotes()
        {
            // At most one quote is stripped per end. A lone quote is removed by this check, and
            // the empty string left over fails the second check.
            if (_text.StartsWith(Quotes, StringComparison.Ordinal))
            {
                _text = _text.Substring(1);
            }

            if (_text.EndsWith(Quotes, StringComparison.Ordinal))
            {
                _text = _text.Substring(0, _text.Length - 1);
            }
        }
        private void EscapeSpecialCharacters()
        {
            _text = HtmlUtils.EscapeHtml(_text);
        }
        private void AddHighlightedQuotes()
        {
            _text = HtmlUtils.Highlight(Quotes) + _text + HtmlUtils.Highlight(Quotes);
        }
        private void EncloseInHtmlTags()
        {
            _text = _leadingTag + _text + _trailingTag;
        }

        public string FormatForHtml(bool quotize = true)
        {
            if (quotize)
            {
                // Raw quotes are removed before escaping, and the highlighted quotes are added
                // after it, so their markup is not escaped. For example, text "Hi" in quotes with
                // keyword msgid becomes the leading tag, highlighted msgid, a space, highlighted
                // quote, Hi, highlighted quote, then the trailing tag.
                RemoveOriginalQuotes();
            }
            EscapeSpecialCharacters();
            if (quotize)
            {
                AddHighlightedQuotes();
            }
            if (_keyword != null)
            {
                _text = HtmlUtils.Highlight(_keyword) + " " + _text;
            }
            EncloseInHtmlTags();
            return _text;
        }
    }
}
