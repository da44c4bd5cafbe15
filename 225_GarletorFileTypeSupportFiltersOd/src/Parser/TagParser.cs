/*
 * Cuts the text of one XML part, read block by block from the feeder, into tokens. A token is a
 * text run up to the next '<', or a tag up to its '>'; a comment runs up to '-->' and a CDATA
 * section up to ']]>'. Next names each tag through TagDirectory, sets the storing and treating
 * flags from it, and keeps count of open paragraphs and headings. The latest token is held in one
 * TagInfo that each call to Next overwrites, so a caller that needs it later takes CopyCurrentTag.
 */
using System;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.Feeder;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser
{
    /// <summary>
    /// Splits one XML part into tags and text runs as they stand in the file, so that what is not
    /// changed can be written back byte for byte; each tag is named by the tag directory.
    /// </summary>
    internal class TagParser : ITagParser
    {
        private readonly IStringFeeder feeder;
        /// <summary>
        /// Input not yet consumed: everything before position has already been handed out as
        /// tokens, and Fill drops it.
        /// </summary>
        private string buffer = string.Empty;
        private int position;
        /// <summary>
        /// Reused for every token, so only a clone survives the next call to Next.
        /// </summary>
        private readonly TagInfo current = new TagInfo();
        private int paragraphDepth;
        private StylesManager styleManager;

        public TagParser(IStringFeeder feeder, OdfSubFileInfo subFileInfo)
        {
            this.feeder = feeder;
            SubFileInfo = subFileInfo;
            IgnoreSpace = true;
            // The feeder is prepared here, before the first ReadToken can ask it for a block.
            feeder.Initialize();
        }

        /// <summary>
        /// When true, runs of white space between tags are passed over.
        /// </summary>
        public bool IgnoreSpace { get; set; }

        public bool IsNeedStoring { get; private set; }
        public bool IsNeedTreating { get; private set; }
        public bool IsInTextParagraph => paragraphDepth > 0;

        /// <summary>
        /// How many text paragraphs and headings enclose the current item, the current tag's own
        /// counted in.
        /// </summary>
        public int ParagraphDepth => paragraphDepth;
        public bool IsTag { get; private set; }
        public TagType ResultType { get; private set; }
        public OdfSubFileInfo SubFileInfo { get; }
        public Tags TagID => current.TagID;
        public string ParsedText => current.Text;

        public TagInfo CopyCurrentTag()
        {
            return current.Clone();
        }

        public byte Progress()
        {
            return feeder.Progress();
        }

        public void SetStyleManager(StylesManager styleManager)
        {
            this.styleManager = styleManager;
        }

        public bool Next()
        {
            // Loops only to pass over white-space text runs while IgnoreSpace is set. A tag or any
            // other run returns at once, and the end of the part returns false.
            while (true)
            {
                string token = ReadToken();
                if (token == null)
                {
                    return false;
                }
                if (!token.StartsWith("<", StringComparison.Ordinal))
                {
                    if (IgnoreSpace && token.Trim().Length == 0)
                    {
                        continue;
                    }
                    SetText(token);
                    return true;
                }
                SetTag(token);
                return true;
            }
        }

        private void SetText(string text)
        {
            IsTag = false;
            ResultType = TagType.Text;
            IsNeedStoring = true;
            IsNeedTreating = true;
            // Text has no tag name and is always marked for both storing and treating.
            current.TagID = Tags.None;
            current.Name = string.Empty;
            current.Text = text;
        }

        private void SetTag(string text)
        {
            IsTag = true;
            string name = GetTagName(text);
            Tags id;
            if (!TagDirectory.FullDictionary.TryGetValue(name, out id))
            {
                id = Tags.Unknown;
            }
            current.TagID = id;
            current.Name = name;
            current.Text = text;
            ResultType = TagDirectory.Type(id);
            IsNeedStoring = TagDirectory.IsNeedStoring(id);
            IsNeedTreating = TagDirectory.IsNeedTreating(id);

            bool isParagraph = id == Tags.ParagraphStart || id == Tags.HeadingStart;
            // A paragraph or heading start raises the depth unless StringHelper.IsClosedTag
            // reports it closed, because a self-closed tag has no end tag to lower the depth
            // again. An end tag lowers the depth, but never below zero.
            if (isParagraph && !StringHelper.IsClosedTag(text))
            {
                paragraphDepth++;
            }
            else if ((id == Tags.ParagraphEnd || id == Tags.HeadingEnd) && paragraphDepth > 0)
            {
                paragraphDepth--;
            }
        }

        /// <summary>
        /// "&lt;text:p" for a start or empty tag, "&lt;/text:p&gt;" for an end tag, as the tag
        /// directory names them.
        /// </summary>
        private static string GetTagName(string text)
        {
            // End tag: cut at '>', trim, and add '>' back, so "</text:p >" gives "</text:p>".
            if (text.StartsWith("</", StringComparison.Ordinal))
            {
                int close = text.IndexOf('>');
                return text.Substring(0, close).TrimEnd() + ">";
            }
            // Scans from after '<' up to white space, '>' or '/', so "<text:s text:c=\"2\"/>"
            // gives "<text:s".
            int end = 1;
            while (end < text.Length && !char.IsWhiteSpace(text[end]) && text[end] != '>' && text[end] != '/')
            {
                end++;
            }
            return text.Substring(0, end);
        }

        private string ReadToken()
        {
            if (position >= buffer.Length && !Fill())
            {
                return null;
            }
            // A run not starting with '<' is text that ends before the next '<'. Comments and
            // CDATA get their own terminators because they may contain '>'.
            string terminator = buffer[position] != '<' ? "<" : StartsWith("<!--") ? "-->" : StartsWith("<![CDATA[") ? "]]>" : ">";
            // A tag is searched from one past its '<' and a text run from its first character. The
            // text terminator '<' stays in the buffer, while a tag's terminator is taken with the
            // tag.
            int skip = terminator == "<" ? 0 : 1;
            int end;
            // Fill moves the buffer, so the search is redone from the new position until the
            // terminator arrives. If the part ends first, the remainder becomes the token.
            while ((end = buffer.IndexOf(terminator, position + skip, StringComparison.Ordinal)) < 0)
            {
                if (!Fill())
                {
                    return Take(buffer.Length - position);
                }
            }
            // Example: with "<text:p a=\"1\">Hi" at position 0, '>' is at index 13, so 14
            // characters are taken; next 'H' starts text, no '<' follows, and at the end of the
            // part "Hi" is taken whole.
            return Take(end - position + (terminator == "<" ? 0 : terminator.Length));
        }

        /// <summary>
        /// Drops what has been taken and appends the next block; false at the end of the part.
        /// </summary>
        private bool Fill()
        {
            if (feeder.EOF())
            {
                return false;
            }
            // Keeping the unconsumed tail rejoins a token split between blocks. The position is
            // reset because the old indices no longer hold.
            buffer = buffer.Substring(position) + feeder.FeedString();
            position = 0;
            return true;
        }

        private bool StartsWith(string value)
        {
            // Reads blocks until value fits. At the end of the part, a shorter remainder just
            // doesn't match.
            while (buffer.Length - position < value.Length)
            {
                if (!Fill())
                {
                    return false;
                }
            }
            return string.CompareOrdinal(buffer, position, value, 0, value.Length) == 0;
        }

        private string Take(int length)
        {
            string token = buffer.Substring(position, length);
            position += length;
            return token;
        }
    }
}
