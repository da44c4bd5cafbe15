/*
 * Collapses each run of whitespace into a single space, replacing newlines, carriage returns and
 * tabs first, without trimming the ends.
 */
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    internal class WhitespaceNormalizer
    {
        private string _text;

        public WhitespaceNormalizer(string text)
        {
            _text = text;
        }

        internal string Normalize()
        {
            _text = Regex.Replace(_text, "[\n\r\t]", " ");
            _text = Regex.Replace(_text, @"\s+", " ");
            return _text;
        }
    }
}
