/*
 * Reads and edits tag text as plain strings: it finds, rewrites, adds and removes attributes
 * written as name="value", extracts tag names, converts the five XML entities in both directions,
 * and parses numbers from attribute values. AttributeValue and ReplaceAttribute locate a name
 * through GetStartIndexOfAttribute, which needs the name followed by =" and skips hits preceded by
 * a letter. ChangeAttributeValue and RemoveAttribute instead search for the bare name with ordinal
 * IndexOf. Values may carry a prefix up to the first underscore, such as "U_12"; RemovePrefix
 * strips it, and FloatFromAttribute uses its first letter to pick a format. The only shared state
 * is the read-only tagSeparators array.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Common
{
    using System;
    using Garletor.FileTypeSupport.Filters.Inx;
    using System.Text;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;

    static class StringHelper
    {
        /// <summary>
        /// Characters that end a tag name: the space before attributes, the slash in a self-closing
        /// tag such as "&lt;br/&gt;", and the closing '&gt;'. NodeName and TagName cut at the first
        /// of them.
        /// </summary>
        readonly static char[] tagSeparators = new[] { ' ', '/', '>' };

        /// <summary>
        /// Both indices are inclusive: "abcdef".Cut(1, 3) takes 3 - 1 + 1 = 3 characters and
        /// returns "bcd". An end index one below the start returns an empty string.
        /// </summary>
        public static string Cut(this string s, int indexStart, int indexEnd)
        {
            return s.Substring(indexStart, indexEnd - indexStart + 1);
        }

        /// <summary>
        /// Indices are inclusive, as in Cut: "abcdef".RemovePart(1, 3) removes "bcd" and returns
        /// "aef".
        /// </summary>
        public static string RemovePart(this string s, int indexStart, int indexEnd)
        {
            return s.Remove(indexStart, indexEnd - indexStart + 1);
        }

        /// <summary>
        /// Returns the text between name=" and the next quote, or null when tagContent is null or
        /// the name is not found; the value must have a closing quote. With removePrefix true,
        /// everything up to the first underscore is dropped, so for &lt;e ptsz="U_12"&gt; and
        /// "ptsz" the raw value "U_12" becomes "12".
        /// </summary>
        public static string AttributeValue(this string tagContent, string attributeName, bool removePrefix = true)
        {
            string strValue = null;

            if (tagContent == null)
            {
                return null;
            }

            // Ordinal match on the raw text; a longer name ending with attributeName (for example
            // "xfont" when looking for "font") is skipped.
            var pos = GetStartIndexOfAttribute(tagContent, attributeName);
            if (pos != -1)
            {
                // Steps over the name and the two characters = and the opening quote, so pos lands
                // on the first character of the value.
                pos = pos + attributeName.Length + 2;
                var startIndex = pos;
                var posEndValue = tagContent.IndexOf('"', startIndex);
                // Ending one before the closing quote excludes it. An empty value a="" gives
                // Cut(pos, pos - 1), which is "".
                strValue = tagContent.Cut(pos, posEndValue - 1);
            }

            if (strValue != null && removePrefix)
            {
                strValue = strValue.RemovePrefix();
            }

            return strValue;
        }

        /// <summary>
        /// Returns name and value pairs lazily: because the method uses yield, both loops run only
        /// when the result is first enumerated. The first loop collects tokens such as a="1", from
        /// a token start to its closing quote. The second loop keeps a token only when it splits
        /// into a name and one quoted value. For &lt;e a="1" b="x y"&gt; the result is (a, 1) and
        /// (b, x y).
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> AttributeValues(this string text)
        {
            int startPos = 0;
            bool quoted = false;
            List<string> values = new List<string>();
            for (int i = 0; i < text.Length; i++)
            {
                if (!quoted)
                {
                    // Space, '<' and '>' start a new token only outside quotes, so a value may
                    // contain spaces or '>' without being split.
                    if (text[i] == ' ' || text[i] == '<' || text[i] == '>')
                    {
                        startPos = i + 1;
                        continue;
                    }
                }

                if (text[i] == '\"')
                {
                    if (quoted)
                    {
                        values.Add(text.Cut(startPos, i));
                        quoted = false;
                        // Setting startPos to -1 blocks a new token until a separator is seen. In
                        // a="1"b="2", the second attribute follows the closing quote with no
                        // space, so it is never collected.
                        startPos = -1;
                    }
                    else
                    {
                        if (startPos >= 0)
                        {
                            quoted = true;
                        }
                    }
                }
            }

            foreach (var value in values)
            {
                var quote = '\"';
                var indexPos = value.IndexOf("=" + quote, StringComparison.Ordinal);
                var indexEndPos = value.IndexOf(quote, indexPos + 2);
                // indexPos + 2 steps over =" to find the closing quote. The token is kept only
                // when that quote is also its last quote, so a token holding more than one quoted
                // part is dropped.
                if (indexPos != -1 && indexEndPos != -1 && value.LastIndexOf(quote) == indexEndPos)
                {
                    var attrValue = value.Cut(indexPos + 2, indexEndPos - 1);
                    var attrName = value.Substring(0, indexPos);
                    yield return new KeyValuePair<string, string>(attrName, attrValue);
                }
            }
        }

        /// <summary>
        /// Each pass removes text from the first match of the name through the closing quote of the
        /// value after it, then removes one space before it if present. It repeats until the name
        /// no longer occurs, so &lt;e a="1" b="2"&gt; with "b" becomes &lt;e a="1"&gt;. The search
        /// is a plain ordinal IndexOf, so any occurrence of the text counts, including one inside
        /// another name or a value.
        /// </summary>
        public static string RemoveAttribute(this string text, string attribute)
        {
            int indexPos;
            while ((indexPos = text.IndexOf(attribute, StringComparison.Ordinal)) != -1)
            {
                int indexValuePos = text.IndexOf('\"', indexPos);
                int indexEndValuePos = text.IndexOf('\"', indexValuePos + 1);

                text = text.RemovePart(indexPos, indexEndValuePos);
                if (text[indexPos - 1] == ' ')
                {
                    text = text.Remove(indexPos - 1, 1);
                }
            }

            return text;
        }

        /// <summary>
        /// Each pair adds a leading space, so [(a, 1), (b, 2)] yields  a="1" b="2" with a space in
        /// front, and an empty sequence yields an empty string. Keys and values are inserted
        /// without escaping.
        /// </summary>
        public static string MetaDataToAttributeList(IEnumerable<KeyValuePair<string, string>> metaData)
        {
            string attributes = string.Empty;
            foreach (KeyValuePair<string, string> pair in metaData)
            {
                attributes = string.Format(CultureInfo.InvariantCulture, "{0} {1}=\"{2}\"", attributes, pair.Key, pair.Value);
            }

            return attributes;
        }

        /// <summary>
        /// Accepts either '.' or ',' as the decimal mark by turning both into the invariant '.', so
        /// "1,5" and "1.5" both give 1.5 whatever the thread culture. Text holding both marks, such
        /// as "1,000.5", becomes "1.000.5" and no longer parses.
        /// </summary>
        public static float ToFloat(this string value)
        {
            var decimalSeparator = CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
            value = value.Replace(".", decimalSeparator);
            value = value.Replace(",", decimalSeparator);
            return float.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Unlike ToFloat, the result depends on the current thread culture. Whichever of '.' and
        /// ',' is not that culture's separator is turned into it, so with ',' as the separator
        /// "2.5" becomes "2,5" and parses as 2.5. A culture using any other separator gets the text
        /// unchanged.
        /// </summary>
        public static double ToDouble(this string value)
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            var decimalSeparator = culture.NumberFormat.NumberDecimalSeparator;

            if (decimalSeparator == ".")
            {
                value = value.Replace(",", decimalSeparator);
            }
            else if (decimalSeparator == ",")
            {
                value = value.Replace(".", decimalSeparator);
            }

            return Convert.ToDouble(value, culture);
        }

        /// <summary>
        /// These are ordinal checks on the raw text, so leading or trailing whitespace makes them
        /// return false.
        /// </summary>
        public static bool IsClosedTag(this string value)
        {
            return value.EndsWith("/>", StringComparison.Ordinal);
        }

        public static bool IsEndTag(this string value)
        {
            return value.StartsWith("</", StringComparison.Ordinal);
        }

        public static bool IsInstruction(this string value)
        {
            return value.StartsWith("<?", StringComparison.Ordinal) && value.EndsWith("?>", StringComparison.Ordinal);
        }

        /// <summary>
        /// The result keeps charCount - 3 characters and appends "...", so its length is charCount:
        /// "abcdefghij".ShortenString(5) is "ab...". Strings no longer than charCount come back
        /// unchanged. charCount must be at least 3.
        /// </summary>
        public static string ShortenString(this string value, int charCount = 25)
        {
            Helper.CheckArgumentNotNull(value, nameof(value));

            if (value.Length > charCount)
            {
                return value.Substring(0, charCount - 3) + "...";
            }

            return value;
        }

        /// <summary>
        /// Ordinal prefix test that stops at the first match. With no values it returns false.
        /// </summary>
        public static bool StartsWithAny(this string text, params string[] values)
        {
            foreach (string v in values)
            {
                if (text.StartsWith(v, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns an end tag whole ("&lt;/p&gt;"), the marker "&lt;![CDATA[" for a CDATA section,
        /// or a start tag up to its first separator with the '&lt;' kept, so "&lt;p a=\"1\"&gt;"
        /// and "&lt;p&gt;" both give "&lt;p". Anything else gives an empty string, including a tag
        /// missing its final '&gt;'.
        /// </summary>
        public static string NodeName(this string node)
        {
            if (node.StartsWith("</", StringComparison.Ordinal))
            {
                if (node.EndsWith(">", StringComparison.Ordinal))
                {
                    return node;
                }
            }
            else if (node.StartsWith("<", StringComparison.Ordinal))
            {
                if (node.StartsWith("<![CDATA[", StringComparison.Ordinal))
                {
                    return "<![CDATA[";
                }

                int pos = node.IndexOfAny(tagSeparators);
                // Because the text ends with '>', a separator is always found. pos is at least 1,
                // since index 0 holds '<'.
                if (pos > 0 && node.EndsWith(">", StringComparison.Ordinal))
                {
                    return node.Cut(0, pos - 1);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Unlike NodeName, this drops the '&lt;' and '/': "&lt;/p&gt;" gives Cut(2, 2) = "p",
        /// "&lt;p a=\"1\"&gt;" gives "p", and "&lt;br/&gt;" gives "br". Text that does not start
        /// with '&lt;' and end with '&gt;' throws ArgumentException.
        /// </summary>
        public static string TagName(this string tagText)
        {
            Helper.CheckArgumentNotNull(tagText, nameof(tagText));

            if (!tagText.StartsWith("<", StringComparison.Ordinal) || !tagText.EndsWith(">", StringComparison.Ordinal))
            {
                throw new ArgumentException("Invalid tag!");
            }

            if (tagText[1] == '/')
            {
                return tagText.Cut(2, tagText.Length - 2);
            }

            int posEnd = tagText.IndexOfAny(tagSeparators);
            return tagText.Cut(1, posEnd - 1);
        }

        /// <summary>
        /// Finds the name with plain IndexOf, with no =" check and no letter check, then replaces
        /// everything from two characters past it up to the next quote. For example, &lt;e
        /// a="1"&gt; with "a" and "9" becomes &lt;e a="9"&gt;. The first occurrence of the text is
        /// used even when it sits inside another name. Text without the name comes back unchanged.
        /// </summary>
        public static string ChangeAttributeValue(this string text, string attributeName, string newValue)
        {
            int pos = text.IndexOf(attributeName, StringComparison.Ordinal);
            if (pos == -1)
            {
                return text;
            }

            pos += attributeName.Length + 2; // 2 -> = + "
            int endPos = text.IndexOf('"', pos);
            if (endPos != -1)
            {
                text = text.Substring(0, pos) + newValue + text.Substring(endPos);
            }

            return text;
        }

        /// <summary>
        /// &amp;lt; and &amp;gt; are replaced before &amp;amp;, so "&amp;amp;lt;" ends as
        /// "&amp;lt;" rather than "&lt;". With skipQuotes true, &amp;quot; is left encoded.
        /// </summary>
        public static string XmlTagsToText(this string text, bool skipQuotes = false)
        {
            StringBuilder sb = new StringBuilder(text);
            sb.Replace("&lt;", "<");
            sb.Replace("&gt;", ">");
            sb.Replace("&amp;", "&");
            sb.Replace("&apos;", "\'");

            if (!skipQuotes)
            {
                sb.Replace("&quot;", "\"");
            }

            return sb.ToString();
        }

        public static string TextToXmlTags(this string text)
        {
            StringBuilder sb = new StringBuilder(text);
            // & must be replaced first. Done later, it would also hit the & of every entity just
            // written, turning "<" into "&amp;lt;".
            sb.Replace("&", "&amp;");
            sb.Replace("<", "&lt;");
            sb.Replace(">", "&gt;");
            sb.Replace("\"", "&quot;");
            sb.Replace("\'", "&apos;");
            return sb.ToString();
        }

        /// <summary>
        /// Drops everything through the first underscore only: "U_12" gives "12" and "c_My_Font"
        /// gives "My_Font". Text with no underscore is returned as is.
        /// </summary>
        public static string RemovePrefix(this string text)
        {
            int pos = text.IndexOf('_');
            if (pos != -1)
            {
                return text.Substring(pos + 1);
            }

            return text;
        }

        /// <summary>
        /// Returns the earliest position at or after startIndex of any string in array, with delim
        /// set to that string's index. On a tie the lower index wins, because only a strictly
        /// smaller position replaces the current one. For "a;b,c" and [",", ";"] it returns 1 with
        /// delim 1; with no match both are -1.
        /// </summary>
        public static int FirstIndexOf(this string text, string[] array, int startIndex, out int delim)
        {
            int pos = -1;
            delim = -1;
            for (int i = 0; i < array.Length; i++)
            {
                int b = text.IndexOf(array[i], startIndex, StringComparison.Ordinal);
                if (b > -1)
                {
                    if (pos < 0 || b < pos)
                    {
                        pos = b;
                        delim = i;
                    }
                }
            }

            return pos;
        }

        public static string GetAceValue(this string text)
        {
            if (!text.StartsWith("<?ACE ", StringComparison.Ordinal) || !text.EndsWith("?>", StringComparison.Ordinal))
            {
                throw new InvalidOperationException("'ACE' tag is invalid!");
            }

            // 6 is the length of "<?ACE ", and 8 adds the 2 characters of "?>". So "<?ACE 7?>", of
            // length 9, gives the 1-character value "7".
            return text.Substring(6, text.Length - 8);
        }

        public static string GetCDataValue(this string text)
        {
            int len1 = "<![CDATA[".Length;
            int len2 = "]]>".Length;

            if (!text.StartsWith("<![CDATA[", StringComparison.Ordinal) || 
                !text.EndsWith("]]>", StringComparison.Ordinal))
            {
                throw new InvalidOperationException("'CDATA' tag is invalid!");
            }

            // The CDATA markers are 9 and 3 characters long, so "<![CDATA[x]]>", of length 13,
            // gives Substring(9, 1) = "x".
            return text.Substring(len1, text.Length - (len1 + len2));
        }

        /// <summary>
        /// Returns true if any of attributeNames are present in the tagContent
        /// </summary>
        public static bool ContainsAnyAttributes(this string tagContent, IEnumerable<string> attributeNames)
        {
            // Scans like AttributeValues but records only names. On each opening quote it takes
            // the token from its start up to two characters before the quote, which drops the = as
            // well. For <e font="x" ptsz="U_12"> the names are font and ptsz, so ["ptsz"] gives
            // true. Names must match exactly.
            int startPos = 0;
            bool quoted = false;
            List<string> values = new List<string>();
            for (int i = 0; i < tagContent.Length; i++)
            {
                if (!quoted)
                {
                    if (tagContent[i] == ' ' || tagContent[i] == '<' || tagContent[i] == '>')
                    {
                        startPos = i + 1;
                        continue;
                    }
                }

                if (tagContent[i] == '\"')
                {
                    if (quoted)
                    {
                        quoted = false;
                        startPos = -1;
                    }
                    else
                    {
                        values.Add(tagContent.Cut(startPos, i - 2));
                        if (startPos >= 0)
                        {
                            quoted = true;
                        }
                    }
                }
            }

            return values.Any(attribute => attributeNames.Contains(attribute));
        }

        /// <summary>
        /// This and UnderscoreToSep undo each other: "a_b" becomes "a~sep~b" and back. The round
        /// trip holds only when the text had no "~sep~" of its own.
        /// </summary>
        public static string SepToUnderscore(this string text)
        {
            return text.Replace("~sep~", "_");
        }

        public static string UnderscoreToSep(this string text)
        {
            return text.Replace("_", "~sep~");
        }

        /// <summary>
        /// Returns the entity for each of the five characters TextToXmlTags escapes, and null for
        /// every other character, so callers get null for ordinary text.
        /// </summary>
        public static string CharToXmlTag(this char symbol)
        {
            switch (symbol)
            {
                case '&':
                    return "&amp;";
                case '<':
                    return "&lt;";
                case '>':
                    return "&gt;";
                case '\"':
                    return "&quot;";
                case '\'':
                    return "&apos;";
                default:
                    return null;
            }
        }

        /// <summary>
        /// The first character picks the format. 'U' and 'D' values are parsed as decimal text
        /// after the prefix, so "U_12" gives 12. Otherwise the part after the prefix must be two
        /// hexadecimal numbers joined by '~'. The one before '~' (end) supplies the upper four
        /// bytes of a double and the one after it (start) the lower four bytes, and the double is
        /// narrowed to float. On a little-endian machine, a value with "3ff00000~0" after its
        /// prefix gives 1.0.
        /// </summary>
        internal static float FloatFromAttribute(string attributeValue)
        {
            var letterPrefix = attributeValue[0];
            var shortValue = attributeValue.RemovePrefix();

            if (letterPrefix.Equals('U') || letterPrefix.Equals('D'))
            {
                return shortValue.ToFloat();
            }

            var end = shortValue.Substring(0, shortValue.IndexOf('~'));
            var start = shortValue.Substring(shortValue.IndexOf('~') + 1);

            var first = Convert.ToInt32(end, 16);
            var second = Convert.ToInt32(start, 16);

            var endBytes = BitConverter.GetBytes(first);
            var startBytes = BitConverter.GetBytes(second);

            var fullBytes = new byte[8];
            for (var i = 0; i < 4; i++)
            {
                fullBytes[i + 4] = endBytes[i];
                fullBytes[i] = startBytes[i];
            }

            return (float)BitConverter.ToDouble(fullBytes, 0);
        }

        /// <summary>
        /// Sets an attribute's value, adding the attribute when it is missing. When AttributeValue
        /// finds it, the exact old name="value" text, with the character before it, is replaced;
        /// string.Replace changes every copy of that text. Otherwise the attribute is inserted
        /// before the first "/&gt;", else before the first '&gt;', else appended. So &lt;e/&gt;
        /// becomes &lt;e a="2"/&gt; and &lt;e&gt; becomes &lt;e a="2"&gt;.
        /// </summary>
        internal static string ReplaceAttribute(this string text, string attribute, string newValueOfAttribute)
        {
            var attributeValue = text.AttributeValue(attribute, false);
            if (attributeValue != null)
            {
                int startOfAttributePos = GetStartIndexOfAttribute(text, attribute);

                // The old value is matched together with the character before it, if any, so a longer
                // name ending with the same text is not replaced as well.
                var separatorPrefix = startOfAttributePos > 0 ? text[startOfAttributePos - 1].ToString() : string.Empty;
                var oldValues = string.Format(CultureInfo.InvariantCulture, "{0}{1}=\"{2}\"", separatorPrefix, attribute, attributeValue);
                var newValues = string.Format(CultureInfo.InvariantCulture, "{0}{1}=\"{2}\"", separatorPrefix, attribute, newValueOfAttribute);
                return text.Replace(oldValues, newValues);
            }

            // "/>" is tried before '>' so the attribute goes before the slash. Searching for '>'
            // first would put it between '/' and '>'.
            int pos = text.IndexOf("/>", StringComparison.Ordinal);
            if (pos != -1)
            {
                var firstPart = text.Cut(0, pos - 1);
                var secondPart = text.Substring(pos + 2);
                return string.Format(CultureInfo.InvariantCulture, "{0} {1}=\"{2}\"/>{3}", firstPart, attribute, newValueOfAttribute, secondPart);
            }

            pos = text.IndexOf(">", StringComparison.Ordinal);
            if (pos != -1)
            {
                return text.Insert(pos, string.Format(CultureInfo.InvariantCulture, " {0}=\"{1}\"", attribute, newValueOfAttribute));
            }

            return string.Format(CultureInfo.InvariantCulture, "{0} {1}=\"{2}\"", text, attribute, newValueOfAttribute);
        }

        /// <summary>
        /// Finds name=" whose preceding character is not a letter, returning -1 if there is none; a
        /// match at index 0 is accepted without the check. For &lt;e Xa="1" a="2"&gt; and "a", the
        /// hit at 4 follows 'X', so the search resumes at 5 and returns 10. Digits, underscores and
        /// other non-letters before the name do not cause a skip.
        /// </summary>
        private static int GetStartIndexOfAttribute(string tagContent, string attributeName)
        {
            var pos = tagContent.IndexOf(attributeName + "=\"", StringComparison.Ordinal);
            if (pos != -1 && pos > 0)
            {
                // pos > -1 is tested first, so a failed search ends the loop before tagContent[pos
                // - 1] is read.
                while (pos > -1 && char.IsLetter(tagContent[pos - 1]))
                {
                    pos = tagContent.IndexOf(attributeName + "=\"", pos + 1, StringComparison.Ordinal);
                }
            }

            return pos;
        }
    }
}
