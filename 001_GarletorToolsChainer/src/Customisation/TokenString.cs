/*
 * Splits a condition's text into tokens once, in the constructor, for Expression to parse. Each
 * step looks at one character. Whitespace is skipped, and a bracket or quote reads up to its
 * closing character. Letters, digits, dots and underscores form a word, and anything else must
 * begin one of the operators. Bad text fails here with FormatException, before any evaluation.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Garletor.Tools.Chainer.Customisation
{
    /// <summary>
    /// The text of a condition split into its tokens: data store names in [brackets], strings in double or
    /// single quotes, numbers, words (true, false, and, or, not) and the operators ( ) ! &amp;&amp; || == != &lt; &lt;= &gt; &gt;=.
    /// </summary>
    public class TokenString
    {
        /// <summary>
        /// Two-character operators come first because Array.Find returns the first match; otherwise
        /// "&lt;=" would be read as "&lt;" followed by an unknown "=".
        /// </summary>
        private static readonly string[] Operators = { "&&", "||", "==", "!=", "<=", ">=", "(", ")", "!", "<", ">" };

        public TokenString(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }
            this.Text = text;
            this.Tokens = Split(text);
        }

        public string Text { get; }

        internal IList<string> Tokens { get; }

        public override string ToString()
        {
            return this.Text;
        }

        private static IList<string> Split(string text)
        {
            var tokens = new List<string>();
            var i = 0;
            while (i < text.Length)
            {
                var c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '[' || c == '"' || c == '\'')
                {
                    // A name or a string runs to its closing character.
                    var close = text.IndexOf(c == '[' ? ']' : c, i + 1);
                    if (close < 0)
                    {
                        throw new FormatException("Unclosed " + c + " in condition: " + text);
                    }
                    // The token keeps its brackets or quotes, which Expression strips; a string
                    // cannot contain its own quote character, since the first one closes it.
                    tokens.Add(text.Substring(i, close - i + 1));
                    i = close + 1;
                }
                else if (char.IsLetterOrDigit(c) || c == '.' || c == '_')
                {
                    var word = new StringBuilder();
                    // Words and numbers share this rule, so "2048", "1.5" and "and" are each one
                    // token; a minus sign is not in the operator table, so "-5" fails below.
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '.' || text[i] == '_'))
                    {
                        word.Append(text[i++]);
                    }
                    tokens.Add(word.ToString());
                }
                else
                {
                    // Compares the text starting at i with each operator; near the end of the
                    // text, a rest shorter than the operator never equals it.
                    var op = Array.Find(Operators, o => string.CompareOrdinal(text, i, o, 0, o.Length) == 0);
                    if (op == null)
                    {
                        throw new FormatException("Unexpected '" + c + "' in condition: " + text);
                    }
                    tokens.Add(op);
                    i += op.Length;
                }
            }
            return tokens;
        }
    }
}
