/*
 * Reads ICML markup chunk by chunk from an IStringFeeder into a string buffer, and each call to
 * Next cuts one tag or one text run from that buffer. A token never stops at a chunk boundary,
 * because the parser pulls more chunks until the token's end is in the buffer. After each token,
 * AfterTag or AfterText updates position flags (story, cross-reference, unknown element), and some
 * of those changes wait until the next call so that the closing token still reports the old state.
 * Definitions are handed to StylesManager only while that property is set, so it has to be
 * assigned before the tokens that hold them are read.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Feeder;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    /// <summary>
    /// Streaming tokenizer of ICML markup: each Next gives one tag (a CDATA section, comment or processing
    /// instruction counts as one tag) or one run of text, so that the tokens put together give the input again.
    /// It keeps track of where in the document it stands, and hands the definitions it passes (styles, colours,
    /// fonts, hyperlinks, footnote options) to its <see cref="StylesManager"/> when it has one.
    /// </summary>
    internal sealed class TagParser
    {
        private readonly IStringFeeder feeder;
        /// <summary>
        /// The buffer: the unread input starts at index. Text before index is dropped only on the
        /// next Feed.
        /// </summary>
        private string text;
        private int index;
        /// <summary>
        /// Set once the feeder returns a null or empty chunk. After that, Feed never calls the
        /// feeder again.
        /// </summary>
        private bool feederEmpty;

        /// <summary>
        /// Changes put off until BeforeParsing at the next Next. This is why the story end tag
        /// still reports IsVisiblePart as true, and why a cross-reference format start tag itself
        /// reports being outside the format.
        /// </summary>
        private bool clearVisiblePart;
        private bool enterCrossReferenceFormat;
        private bool isInCrossReferenceSource;
        /// <summary>
        /// Number of unknown elements currently open. End tags never bring it below zero.
        /// </summary>
        private int unknownTagDepth;

        /// <summary>
        /// Set while the tokens inside a style definition, or inside a hyperlink's Destination, are
        /// being read, so that text runs can be passed to StylesManager.
        /// </summary>
        private bool isInStyleDefinition;
        private bool isInAppliedFont;
        private string currentHyperlink;
        private bool isInHyperlinkDestination;

        public TagParser(IStringFeeder feeder)
        {
            this.feeder = feeder;
            // The feeder is initialised here, before the first FeedString call.
            feeder.Initialize();
            text = string.Empty;
            ParsedText = string.Empty;
            TagDictionary = TagDirectory.MainDictionary;
            IgnoreSpaces = true;
        }

        /// <summary>
        /// The element names this parser tells apart; others are <see cref="IcmlTags.Unknown"/>.
        /// </summary>
        public Dictionary<string, IcmlTags> TagDictionary { get; set; }

        /// <summary>
        /// Text of white space alone between tags is passed over.
        /// </summary>
        public bool IgnoreSpaces { get; set; }

        /// <summary>
        /// Receives the document's definitions as their tags go by; may be null.
        /// </summary>
        public StylesManager StylesManager { get; set; }

        public string ParsedText { get; private set; }

        public bool IsTag { get; private set; }

        public IcmlTags TagID { get; private set; }

        /// <summary>
        /// Inside a story, its own tags included.
        /// </summary>
        public bool IsVisiblePart { get; private set; }

        /// <summary>
        /// A story has begun somewhere before.
        /// </summary>
        public bool IsTranslatableContentReached { get; private set; }

        /// <summary>
        /// Inside the content of a cross-reference format (after its start tag, up to and including its end tag's
        /// token being reported as outside).
        /// </summary>
        public bool IsInCrossReferenceFormat { get; private set; }

        /// <summary>
        /// The text of the cross-reference source last begun.
        /// </summary>
        public string CrossRefValue { get; private set; }

        /// <summary>
        /// The Self attribute of the outermost unknown element the parser stands in (or of an unknown tag that
        /// closes itself); null when it has none or there is none.
        /// </summary>
        public string UnknownTagSelf { get; private set; }

        /// <summary>
        /// Inside an unknown element.
        /// </summary>
        public bool IsInUnknownTag
        {
            get { return unknownTagDepth > 0; }
        }

        /// <summary>
        /// Some text of the document is in Japanese.
        /// </summary>
        public bool IsJapaneseDocument { get; private set; }

        public bool Next()
        {
            BeforeParsing();

            while (true)
            {
                // End of input: ParsedText becomes empty and IsTag false, while TagID keeps the
                // value of the previous token.
                if (index >= text.Length && !Feed())
                {
                    ParsedText = string.Empty;
                    IsTag = false;
                    return false;
                }

                if (text[index] == '<')
                {
                    // The tag may continue in later chunks, so chunks are fed until its end is
                    // found. If the input runs out first, the rest of the buffer becomes the tag,
                    // still unterminated.
                    int end = FindTagEnd();
                    while (end == -1 && Feed())
                    {
                        end = FindTagEnd();
                    }
                    if (end == -1)
                    {
                        end = text.Length;
                    }

                    ParsedText = text.Substring(index, end - index);
                    index = end;
                    IsTag = true;
                    TagID = Identify(ParsedText);
                    AfterTag();
                    return true;
                }

                // A text run reaches the next '<'. More chunks are fed while none is in the
                // buffer, so a run is never split where one chunk ends.
                int next = text.IndexOf('<', index);
                while (next == -1 && Feed())
                {
                    next = text.IndexOf('<', index);
                }
                if (next == -1)
                {
                    next = text.Length;
                }

                string run = text.Substring(index, next - index);
                index = next;
                // Runs of white space alone are not reported; the loop goes on to the next token
                // instead.
                if (IgnoreSpaces && string.IsNullOrWhiteSpace(run))
                {
                    continue;
                }

                ParsedText = run;
                IsTag = false;
                TagID = IcmlTags.None;
                AfterText();
                return true;
            }
        }

        private bool Feed()
        {
            if (feederEmpty)
            {
                return false;
            }

            string chunk = feeder.FeedString();
            if (string.IsNullOrEmpty(chunk))
            {
                feederEmpty = true;
                return false;
            }

            // The consumed part is dropped and the new chunk is appended with its trailing NUL
            // characters removed. For example, "abc<P" at index 3 plus the chunk "ara>" gives
            // "<Para>" at index 0.
            text = text.Substring(index) + chunk.TrimEnd('\0');
            index = 0;
            return true;
        }

        /// <summary>
        /// The index after the tag that starts at the current index, or -1 when the buffer does not hold its end.
        /// </summary>
        private int FindTagEnd()
        {
            string closing = null;
            // CDATA sections, comments and processing instructions can hold '>' and quotes, so
            // each of them ends only at its own closing sequence.
            if (string.CompareOrdinal(text, index, "<![CDATA[", 0, 9) == 0)
            {
                closing = "]]>";
            }
            else if (string.CompareOrdinal(text, index, "<!--", 0, 4) == 0)
            {
                closing = "-->";
            }
            else if (string.CompareOrdinal(text, index, "<?", 0, 2) == 0)
            {
                closing = "?>";
            }
            else if (text.Length - index < 9 && !feederEmpty && ("<![CDATA[".StartsWith(text.Substring(index), StringComparison.Ordinal)))
            {
                // Too little is read to tell a CDATA section from a tag.
                return -1;
            }

            if (closing != null)
            {
                // The search starts two characters in, which skips the '<' and the character after
                // it.
                int pos = text.IndexOf(closing, index + 2, StringComparison.Ordinal);
                return pos == -1 ? -1 : pos + closing.Length;
            }

            // An ordinary tag ends at the first '>' outside double quotes, so a '>' inside an
            // attribute value does not end it. Single quotes are not tracked.
            bool quoted = false;
            for (int i = index + 1; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == '>' && !quoted)
                {
                    return i + 1;
                }
            }

            return -1;
        }

        private IcmlTags Identify(string tag)
        {
            string key;
            if (tag.StartsWith("<![CDATA[", StringComparison.Ordinal))
            {
                key = "![CDATA[";
            }
            else
            {
                // The key is the element name after '<', together with a leading '/', '?' or '!'.
                // For example, "</Story>" gives "/Story", and "<Br/>" gives "Br".
                int start = 1;
                int end = start;
                if (end < tag.Length && (tag[end] == '/' || tag[end] == '?' || tag[end] == '!'))
                {
                    end++;
                }
                while (end < tag.Length && !char.IsWhiteSpace(tag[end]) && tag[end] != '>' && tag[end] != '/' && tag[end] != '?')
                {
                    end++;
                }
                key = tag.Substring(start, end - start);
                IcmlTags selfClosed;
                // A self-closed tag is first looked up with "/" appended, so the dictionary can
                // give its empty form an id of its own. Otherwise the plain key is used, and a
                // name not found becomes Unknown.
                if (IsSelfClosed(tag) && TagDictionary.TryGetValue(key + "/", out selfClosed))
                {
                    return selfClosed;
                }
            }

            IcmlTags result;
            return TagDictionary.TryGetValue(key, out result) ? result : IcmlTags.Unknown;
        }

        private static bool IsSelfClosed(string tag)
        {
            return tag.EndsWith("/>", StringComparison.Ordinal);
        }

        private static bool IsEndTag(string tag)
        {
            return tag.StartsWith("</", StringComparison.Ordinal);
        }

        /// <summary>
        /// Runs while the previous token is still current: states that end after an end tag end here.
        /// </summary>
        private void BeforeParsing()
        {
            if (clearVisiblePart)
            {
                IsVisiblePart = false;
                clearVisiblePart = false;
            }

            if (enterCrossReferenceFormat)
            {
                IsInCrossReferenceFormat = true;
                enterCrossReferenceFormat = false;
            }

            // UnknownTagSelf is cleared only at the call after the depth has fallen back to zero.
            // This way, the end tag of the outermost unknown element still reports its Self.
            if (unknownTagDepth == 0)
            {
                UnknownTagSelf = null;
            }
        }

        private void AfterTag()
        {
            string tag = ParsedText;
            bool selfClosed = IsSelfClosed(tag);

            // Once set, the flag stays set for the rest of the parse.
            if (!IsJapaneseDocument && tag.AttributeValue("AppliedLanguage").IndexOf("Japanese", StringComparison.Ordinal) != -1)
            {
                IsJapaneseDocument = true;
            }

            switch (TagID)
            {
                case IcmlTags.StoryStart:
                    // Set at once, so the story start tag itself already counts as part of the
                    // visible part.
                    IsVisiblePart = true;
                    IsTranslatableContentReached = true;
                    break;
                case IcmlTags.StoryEnd:
                    clearVisiblePart = true;
                    break;
                case IcmlTags.CrossReferenceFormatStart:
                    // A self-closed format has no content, so it never enters the format state.
                    enterCrossReferenceFormat = !selfClosed;
                    break;
                case IcmlTags.CrossReferenceFormatEnd:
                    IsInCrossReferenceFormat = false;
                    break;
                case IcmlTags.CrossReferenceSourceStart:
                    // The value is reset at each source start. Text runs add to it until the
                    // source's end tag, and a self-closed source leaves it empty.
                    CrossRefValue = string.Empty;
                    isInCrossReferenceSource = !selfClosed;
                    break;
                case IcmlTags.CrossReferenceSourceEnd:
                    isInCrossReferenceSource = false;
                    break;
                case IcmlTags.Unknown:
                    if (IsEndTag(tag))
                    {
                        // A stray end tag at depth zero leaves the depth at zero.
                        if (unknownTagDepth > 0)
                        {
                            unknownTagDepth--;
                        }
                    }
                    else if (!tag.StartsWith("<?", StringComparison.Ordinal) && !tag.StartsWith("<!", StringComparison.Ordinal))
                    {
                        // Only the outermost unknown element records its Self; tags nested inside
                        // it leave that value as it is.
                        if (unknownTagDepth == 0)
                        {
                            UnknownTagSelf = tag.AttributeValue("Self", null);
                        }
                        if (!selfClosed)
                        {
                            unknownTagDepth++;
                        }
                    }
                    break;
            }

            if (StylesManager != null)
            {
                PassDefinition(tag, selfClosed);
            }
        }

        private void AfterText()
        {
            if (isInCrossReferenceSource)
            {
                // Every reported text run inside the source is appended. When IgnoreSpaces is set,
                // runs of white space alone are not included.
                CrossRefValue += ParsedText;
            }

            if (StylesManager != null)
            {
                // The text between the AppliedFont tags of a style definition becomes the font of
                // the style recorded last.
                if (isInStyleDefinition && isInAppliedFont)
                {
                    StylesManager.SetFontOfLastStyle(ParsedText);
                }
                if (isInHyperlinkDestination && currentHyperlink != null)
                {
                    // The trimmed text of the Destination element is the id of the destination.
                    // SetDestination links it to the text source of the current hyperlink.
                    StylesManager.GetHyperlinkManager().SetDestination(currentHyperlink, ParsedText.Trim());
                }
            }
        }

        private void PassDefinition(string tag, bool selfClosed)
        {
            switch (TagID)
            {
                case IcmlTags.ParagraphStyleStart:
                    StylesManager.AddParagraphStyle(tag);
                    // A self-closed style has no properties, so no AppliedFont text can follow it.
                    isInStyleDefinition = !selfClosed;
                    break;
                case IcmlTags.CharacterStyleStart:
                    StylesManager.AddCharacterStyle(tag);
                    isInStyleDefinition = !selfClosed;
                    break;
                case IcmlTags.ParagraphStyleEnd:
                case IcmlTags.CharacterStyleEnd:
                    isInStyleDefinition = false;
                    break;
                case IcmlTags.AppliedFontStart:
                    isInAppliedFont = !selfClosed;
                    break;
                case IcmlTags.AppliedFontEnd:
                    isInAppliedFont = false;
                    break;
                case IcmlTags.Color:
                    StylesManager.AddColor(tag);
                    break;
                case IcmlTags.HyperlinkUrlDestination:
                    StylesManager.GetHyperlinkManager().AddUrlDestination(tag);
                    break;
                case IcmlTags.HyperlinkStart:
                    // The hyperlink id stays current until HyperlinkEnd, so that a Destination
                    // element inside the hyperlink can be matched to it.
                    currentHyperlink = StylesManager.GetHyperlinkManager().AddHyperlink(tag);
                    break;
                case IcmlTags.HyperlinkEnd:
                    currentHyperlink = null;
                    break;
                case IcmlTags.FootnoteOptionStart:
                    // SeparatorText is kept as written, while Prefix and Suffix are decoded
                    // through ConvertAttribute.
                    StylesManager.FootnoteOptions.SeparatorText = tag.AttributeValue("SeparatorText");
                    StylesManager.FootnoteOptions.Prefix = IcmlToFramework.ConvertAttribute(tag.AttributeValue("Prefix"));
                    StylesManager.FootnoteOptions.Suffix = IcmlToFramework.ConvertAttribute(tag.AttributeValue("Suffix"));
                    break;
                case IcmlTags.Unknown:
                    // Font elements come out as Unknown and are recognised by this prefix; the
                    // space keeps names such as "FontFamily" from matching.
                    if (tag.StartsWith("<Font ", StringComparison.Ordinal))
                    {
                        StylesManager.FontsManager.AddFont(tag);
                    }
                    // Worked out again at every Unknown tag: it is set by a Destination start tag
                    // inside a hyperlink, and cleared by the next Unknown tag of any kind.
                    isInHyperlinkDestination = currentHyperlink != null && tag.StartsWith("<Destination", StringComparison.Ordinal) && !selfClosed;
                    break;
            }
        }
    }
}
