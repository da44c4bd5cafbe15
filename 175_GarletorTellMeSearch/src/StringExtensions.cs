using System;
using System.Collections.Generic;

namespace Garletor.TellMe.Search
{
    public static class StringExtensions
    {
        private static readonly char[] WhiteSpace = { ' ', '\t', '\r', '\n', '\u00A0' };

        /// <summary>
        /// The words of the text, without empty ones; a null text has none.
        /// </summary>
        public static IList<string> SplitByWhiteSpace(this string text)
        {
            if (text == null)
            {
                return new List<string>();
            }
            return text.Split(WhiteSpace, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
