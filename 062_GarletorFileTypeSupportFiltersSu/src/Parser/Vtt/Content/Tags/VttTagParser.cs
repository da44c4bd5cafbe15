/*
 * Splits WebVTT cue text into a lazy sequence of text and tag tokens, decoding HTML entities along
 * the way. A tag runs from '<' to the next '>', and a '<' with no later '>' is kept as text. Each
 * complete tag is either recognised whole as a timestamp or split into an end-tag flag, a name,
 * dot-separated classes and an annotation. For "a<b>c</b>" the tokens are text "a", tag "<b>",
 * text "c" and tag "</b>".
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Common.Vtt;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags
{
    internal static class VttTagParser
    {
        /// <summary>
        /// Because this is an iterator, nothing is parsed until the result is enumerated.
        /// </summary>
        public static IEnumerable<IToken> Parse(string contents)
        {
            var length = contents.Length;
            var currentTextBuilder = new StringBuilder();
            var index = 0;
            while (index < length)
            {
                var character = contents[index];
                if (character == '<')
                {
                    var endOfTagIndex = index;
                    while (endOfTagIndex < length && contents[endOfTagIndex] != '>')
                    {
                        endOfTagIndex++;
                    }

                    // Pending text is emitted before the tag, so the token order follows the
                    // input.
                    if (endOfTagIndex < length)
                    {
                        if (currentTextBuilder.Length > 0)
                        {
                            yield return new TextToken(WebUtility.HtmlDecode(currentTextBuilder.ToString()));
                            currentTextBuilder.Clear();
                        }

                        yield return BuildTagToken(contents.Substring(index, endOfTagIndex - index + 1));
                        // The index lands on '>', and the shared increment below moves past it.
                        index = endOfTagIndex;
                    }
                    else
                    {
                        // With no closing '>', everything from '<' to the end is treated as text
                        // and the loop ends.
                        currentTextBuilder.Append(contents.Substring(index));
                        index = length;
                    }
                }
                else
                {
                    currentTextBuilder.Append(contents[index]);
                }
                index++;
            }

            // Emits any text after the last tag.
            if (currentTextBuilder.Length > 0)
            {
                yield return new TextToken(WebUtility.HtmlDecode(currentTextBuilder.ToString()));
                currentTextBuilder.Clear();
            }
        }

        /// <summary>
        /// Expects text that starts with '&lt;' and ends with '&gt;', which Parse guarantees; the
        /// loops below rely on that final '&gt;' to stop.
        /// </summary>
        private static TagToken BuildTagToken(string tagContent)
        {
            var builder = new StringBuilder();

            var tag = new TagToken
            {
                Content = WebUtility.HtmlDecode(tagContent)
            };

            // "<>" and other tags this short keep only their content and get no name.
            if (tagContent.Length < 3)
            {
                return tag;
            }

            var timeStampMatch = VttTimeStampUtils.TimeStampRegex.Match(tagContent);
            // The timestamp must fill everything between the brackets, hence the length minus two.
            // Such a tag is named by the timestamp itself and not split further.
            if (timeStampMatch.Success && timeStampMatch.Value.Length == tagContent.Length - 2)
            {
                tag.TagName = timeStampMatch.Value;
                return tag;
            }

            var tagIndex = 1;
            if (tagContent[1] == '/')
            {
                tag.IsEndTag = true;
                tagIndex = 2;
            }

            CopyTagWord(builder, tagContent, ref tagIndex);

            tag.TagName = WebUtility.HtmlDecode(builder.ToString());
            builder.Clear();

            // Each dot starts a class name: "<c.one.two>" gives the name "c" and the classes "one"
            // and "two". Empty names from doubled dots are skipped.
            while (tagContent[tagIndex] == '.')
            {
                tagIndex++;

                CopyTagWord(builder, tagContent, ref tagIndex);

                if (builder.Length > 0)
                {
                    var className = WebUtility.HtmlDecode(builder.ToString());
                    builder.Clear();

                    if (tag.Classes == null)
                    {
                        tag.Classes = new List<string> { className };
                    }
                    else
                    {
                        tag.Classes.Add(className);
                    }
                }
            }

            // After the name and classes, whitespace is skipped and the rest up to '>' becomes the
            // annotation: "<v Speaker>" has the name "v" and the annotation "Speaker".
            while (char.IsWhiteSpace(tagContent[tagIndex]))
            {
                tagIndex++;
            }

            while (tagContent[tagIndex] != '>')
            {
                builder.Append(tagContent[tagIndex]);
                tagIndex++;
            }

            if (builder.Length > 0)
            {
                tag.Annotation = WebUtility.HtmlDecode(builder.ToString());
            }

            return tag;
        }

        /// <summary>
        /// Appends characters and advances the index until it reaches the first '&gt;', '.' or
        /// whitespace.
        /// </summary>
        private static void CopyTagWord(StringBuilder builder, string tagContent, ref int index)
        {
            while (tagContent[index] != '>' && tagContent[index] != '.' && !char.IsWhiteSpace(tagContent[index]))
            {
                builder.Append(tagContent[index]);
                index++;
            }
        }
    }
}
