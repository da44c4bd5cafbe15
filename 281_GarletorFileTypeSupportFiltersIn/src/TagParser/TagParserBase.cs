using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Resources;

namespace Garletor.FileTypeSupport.Filters.Inx.TagParser
{
    /// <summary>
    /// Streaming tokenizer: pulls chunks from the feeder into a growing buffer, returns one tag or
    /// text run per Next call, and trims consumed text to bound memory.
    /// </summary>
    internal abstract class TagParserBase
    {
        /// <summary>
        /// If <c>true</c> this flag indicates TagParserBase found the right Tag.
        /// </summary>
        private bool success = false;

        /// <summary>
        /// Internal InCopyFiles Document to parse, which grows while searching for tags
        /// but is shrinked when it gets too big. For shrinking, see: CheckTextForShrinking
        /// </summary>
        private string text = string.Empty;

        /// <summary>
        /// The current index.
        /// </summary>
        private int currentIndex = 0;

        /// <summary>
        /// The current Parsed text.
        /// </summary>
        private string parsedText;

        /// <summary>
        /// Store information for a part of the text.
        /// </summary>
        private TagInfo currentTag;

        /// <summary>
        /// The feeder.
        /// </summary>
        private IStringFeeder feeder;

        /// <summary>
        /// If <c>true</c> this flag indicates parser will skip the CDATA tag.
        /// </summary>
        private bool skipCDATA;

        /// <summary>
        /// The counter of CDATA tags.
        /// </summary>
        private int counterCDATA = 0;

        /// <summary>
        /// If <c>true</c> this flag indicates parser is in the image tag.
        /// </summary>
        private bool isInImage = false;
       
        /// <summary>
        /// Size to shrink.
        /// </summary>
        private int sizeToShrink = 4096;

        /// <summary>
        /// Ignore the space separated lines.
        /// </summary>
        public bool IgnoreSpace { get; set; }

        /// <summary>
        /// Gets the parsed text.
        /// </summary>
        public string ParsedText
        {
            get
            {
                return this.parsedText;
            }
        }

        /// <summary>
        /// Gets the tag ID.
        /// </summary>
        public TagsEnum TagID
        {
            get
            {
                return this.currentTag.TagID;
            }
        }

        /// <summary>
        /// Gets a value indicating whether TagParserBase found the right tag.
        /// </summary>
        public bool IsTag { get; private set; }

        /// <summary>
        /// A Dictionary structure to speed up the lookup of TagKey by a given Tag.
        /// </summary>
        public Dictionary<string, TagsEnum> TagDictionary { get; set; }

        /// <summary>
        /// Gets the result type.
        /// </summary>
        public TagType ResultType
        {
            get
            {
                // Every tag, including Unknown ones, reports StructureTag; only text runs report
                // Text.
                if (this.IsTag)
                {
                    return TagType.StructureTag;
                }

                return TagType.Text;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the parser is in content tag.
        /// </summary>
        protected virtual bool IsInContent
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <c>TagParserBase</c> class.
        /// </summary>
        /// <param name="feeder">Feeder.</param>
        /// <param name="skipCDATA">If set to <c>true</c> will skip CDATA.</param>
        public TagParserBase(IStringFeeder feeder, bool skipCDATA)
        {
            // Init runs before the feeder is set, so overrides of Init must not use it.
            this.text = string.Empty;
            this.skipCDATA = skipCDATA;
            this.Init();
            this.feeder = feeder;
            this.feeder.Initialize();
            // The first chunk is loaded at once so that the first Next call has text to search.
            this.FeedString();
        }

        /// <summary>
        /// Advances one tag with the given option.
        /// </summary>
        /// <returns><c>true</c>, if a tag or text was found.</returns>
        public bool Next()
        {
            this.success = false;
            // BeforeParsing still sees the previous token, since currentTag is only replaced
            // inside the loop.
            this.BeforeParsing();
            this.CheckTextForFeeding();
            // When nothing is found, Next returns false with empty ParsedText and IsTag false,
            // while TagID keeps the previous value.
            this.parsedText = string.Empty;
            this.IsTag = false;

            while (!this.success && this.currentIndex < this.text.Length)
            {
                int previousIndex = this.currentIndex;
                this.currentTag = this.FindTag();
                
                if (this.IsInContent)
                {
                    // Text before the next '<' is returned first; the same tag is found again on
                    // the next call.
                    if (this.currentTag.IndexStart > previousIndex)
                    {
                        this.TextBetweenTagsIsFound(previousIndex);    
                    }
                    else if (this.currentTag.IndexStart != -1)
                    {
                        this.ConfirmTagFound();
                    }
                    else 
                    {
                        // With no '<' left, even after feeding, the rest of the buffer is passed
                        // over and not returned.
                        this.currentIndex = this.text.Length;
                    }
                }
                else if (this.currentTag.TagID != TagsEnum.None)
                {
                    this.ConfirmTagFound();
                }
                else
                {
                    this.currentIndex = this.text.Length;
                }

                // Refills an exhausted buffer so the loop goes on until a token is found or the
                // feeder runs dry.
                this.CheckTextForFeeding();
            }

            // AfterParsing runs even when nothing was found, so overrides must check IsTag.
            this.AfterParsing();

            if (this.success)
            {
                this.UpdateFoundTag();
            }

            // Shrinking rebases the buffer, so currentTag positions are valid only within the Next
            // call that set them.
            this.CheckTextForShrinking();
            return this.success;
        }

        /// <summary>
        /// Skips to the certain tag.
        /// </summary>
        /// <param name="tag">The expected Tag.</param>
        public void SkipToTag(TagsEnum tag)
        {
            // Returns at once if the current tag already matches; otherwise stops at the first
            // match or at the end of input.
            while (this.TagID != tag && this.Next())
            {
            }
        }

        /// <summary>
        /// Copies the current tag.
        /// </summary>
        /// <returns>The <see cref="TagInfo"/>.</returns>
        public TagInfo CopyCurrentTag()
        {
            return this.currentTag.Copy();
        }

        /// <summary>
        /// Progress this instance.
        /// </summary>
        /// <returns><c>byte</c>.</returns>
        public byte Progress()
        {
            return this.feeder.Progress();
        }

        /// <summary>
        /// Initilizes flags and variables.
        /// </summary>
        protected virtual void Init()
        {
            this.currentIndex = 0;
            this.currentTag = new TagInfo();
            this.IsTag = false;
            this.IgnoreSpace = true;
            // The shared dictionary from TagDirectory is assigned by reference, so changing its
            // contents affects every parser.
            this.TagDictionary = TagDirectory.FullDictionary;
        }

        /// <summary>
        /// Befores the parsing.
        /// </summary>
        protected virtual void BeforeParsing() 
        {
        }

        /// <summary>
        /// Afters the parsing.
        /// </summary>
        protected virtual void AfterParsing() 
        { 
        }

        /// <summary>
        /// Check text for shrinking.
        /// </summary>
        private void CheckTextForShrinking()
        {
            // If the string is too big and some part was already searched, 
            // get rid of the searched part to avoid main memory overflow.
            if (this.text.Length > this.sizeToShrink && this.currentIndex > this.sizeToShrink / 2)
            {
                // Drops the consumed part: a 5000-character buffer with the index at 3000 keeps
                // its last 2000 characters. This happens only above 4096 characters with more than
                // 2048 consumed.
                this.text = this.text.Substring(this.currentIndex);

                // The search for the tags restarts at the beginning.
                this.currentIndex = 0;
            }
        }

        /// <summary>
        /// Texts between tags is found.
        /// </summary>
        /// <param name="prevIndex">The index of the previous.</param>
        private void TextBetweenTagsIsFound(int prevIndex)
        {
            // The text run ends just before the '<', and the index stays there so the next call
            // returns the tag.
            this.currentIndex = this.currentTag.IndexStart;

            // In this case the text inside the document between two tags is caught.
            this.parsedText = this.text.Substring(prevIndex, this.currentIndex - prevIndex);
            this.currentTag.Text = this.parsedText;
            this.currentTag.TagID = TagsEnum.None;
            this.success = true;
        }

        /// <summary>
        /// Check text for feeding.
        /// </summary>
        private void CheckTextForFeeding()
        {
            // If the text is already searched completely, feed a new part.
            if (this.currentIndex >= this.text.Length)
            {
                this.FeedString();
            }
        }

        /// <summary>
        /// Find the tag.
        /// </summary>
        /// <returns>The <see cref="TagInfo"/>.</returns>
        private TagInfo FindTag()
        {
            return this.FindNext(this.currentIndex);
        }

        /// <summary>
        /// Find the next string.
        /// </summary>
        /// <param name="searchIndex">The Search index.</param>
        /// <returns>The <see cref="TagInfo"/>.</returns>
        private TagInfo FindNext(int searchIndex)
        {
            var info = new TagInfo();

            // When no '<' is buffered, chunks are appended until one contains it. The search then
            // runs again from the same index over the grown buffer.
            info.IndexStart = this.text.IndexOf('<', searchIndex);
            if (info.IndexStart == -1)
            {
                this.FeedString("<");
                info.IndexStart = this.text.IndexOf('<', searchIndex);
            }

            if (info.IndexStart != -1)
            {
                // The tag ends at the first '>' after its '<'.
                this.FindTagEnd(info, '>');

                info.Text = StringHelper.Cut(this.text, info.IndexStart, info.IndexEnd);
                string nodeName = StringHelper.NodeName(info.Text);
                this.FindTagID(info, nodeName);
            }

            return info;
        }

        /// <summary>
        /// Find the tag end.
        /// </summary>
        /// <param name="tag">The <see cref="TagInfo"/>.</param>
        /// <param name="charToSearch">The Char to search.</param>
        private void FindTagEnd(TagInfo tag, char charToSearch)
        {
            tag.IndexEnd = this.text.IndexOf(charToSearch, tag.IndexStart);
            if (tag.IndexEnd == -1)
            {
                // Throws when the input ends before a chunk containing the character arrives. If
                // the first chunk fed is already the last one, it is appended and the index stays
                // -1.
                this.FeedString(charToSearch.ToString());
                tag.IndexEnd = this.text.IndexOf(charToSearch, tag.IndexStart);
            }
        }
                
        /// <summary>
        /// Find the tag end.
        /// </summary>
        /// <param name="tag">The <see cref="TagInfo"/>.</param>
        /// <param name="stringToSearch">The String to search.</param>
        private void FindTagEnd(TagInfo tag, string stringToSearch)
        {
            tag.IndexEnd = this.text.IndexOf(stringToSearch, tag.IndexStart, StringComparison.Ordinal);
            if (tag.IndexEnd == -1)
            {
                this.FeedString(stringToSearch);
                tag.IndexEnd = this.text.IndexOf(stringToSearch, tag.IndexStart, StringComparison.Ordinal);
            }

            if (tag.IndexEnd != -1)
            {
                // Moves the end from the start of the match to its last character: "]]>" found at
                // 100 gives 100 + 3 - 1 = 102.
                tag.IndexEnd = tag.IndexEnd + stringToSearch.Length - 1;
            }
        }

        /// <summary>
        /// Confirm the tag found.
        /// </summary>
        private void ConfirmTagFound()
        {
            this.success = true;
            this.IsTag = true;
            this.parsedText = this.currentTag.Text;
            // Resumes just after the tag's last character.
            this.currentIndex = this.currentTag.IndexEnd + 1;
        }

        /// <summary>
        /// Feed the string.
        /// </summary>
        private void FeedString()
        {
            this.text += this.feeder.FeedString();
            this.CheckFeeder();
        }

        /// <summary>
        /// Feed the string by the specific parameter.
        /// </summary>
        /// <param name="searchUntil">The Search until.</param>
        private void FeedString(string searchUntil)
        {
            string fedString = this.feeder.FeedString();
            string tail = this.text.Substring(Math.Max(0, this.text.Length - (searchUntil.Length - 1)));

            if (!this.feeder.EOF() && (tail + fedString).IndexOf(searchUntil, StringComparison.Ordinal) == -1)
            {
                var feedString = new StringBuilder(fedString);

                do
                {
                    // if the file ends without searching text, throw exception.
                    if (this.feeder.EOF())
                    {
                        throw new InvalidOperationException(StringResources.FileIsCorrupted);
                    }

                    tail = tail + fedString;
                    tail = tail.Substring(Math.Max(0, tail.Length - (searchUntil.Length - 1)));
                    fedString = this.feeder.FeedString();
                    feedString.Append(fedString);
                }
                while ((tail + fedString).IndexOf(searchUntil, StringComparison.Ordinal) == -1);

                fedString = feedString.ToString();
            }

            this.text += fedString;
            this.CheckFeeder();
        }

        /// <summary>
        /// Check the feeder.
        /// </summary>
        private void CheckFeeder()
        {
            // if the file is read completely, close its stream.
            if (this.feeder.EOF())
            {
                this.feeder.Dispose();
            }
        }

        /// <summary>
        /// Updates the found tag.
        /// </summary>
        private void UpdateFoundTag()
        {
            // Gets the tag which is not part of the current tag. i.e. If the found tag was 'Character = 'Trademark',
            // Here tag should go till 'Trademark'.
            if (this.currentTag.IndexEnd != -1 && !this.IsInContent && !this.IgnoreSpace)
            {
                // The search starts at the tag's '>', so text after it up to the next '<' joins
                // the tag. A tag ending at 50 with the next '<' at 60 ends at 59, and reading
                // resumes at 60. This only happens outside content with IgnoreSpace off, and Init
                // turns it on.
                TagInfo tempInfo = this.FindNext(this.currentTag.IndexEnd);
                // Requires at least one character between the tag and the next '<'.
                if (tempInfo.IndexStart != -1 && this.currentTag.IndexEnd < tempInfo.IndexStart)
                {
                    this.currentTag.IndexEnd = tempInfo.IndexStart - 1;
                    this.currentTag.Text = StringHelper.Cut(this.text, this.currentTag.IndexStart, this.currentTag.IndexEnd);
                    this.ConfirmTagFound();
                }
            }
        }

        /// <summary>
        /// Find the tag ID.
        /// </summary>
        /// <param name="info">Info.</param>
        /// <param name="nodeName">Node name.</param>
        private void FindTagID(TagInfo info, string nodeName)
        {
            TagsEnum tagEnum;
            if (this.TagDictionary.TryGetValue(nodeName, out tagEnum))
            {
                info.TagID = tagEnum;
                info.Name = nodeName;
            }

            // Unrecognised names become Unknown, with the whole tag text as Name, so they still
            // count as tags.
            if (info.TagID == TagsEnum.None)
            {
                info.TagID = TagsEnum.Unknown;
                info.Name = info.Text;
            }
            else if (info.TagID == TagsEnum.ImageStart)
            {
                // The image state persists across calls and controls CDATA replacement below.
                this.isInImage = true;
            }
            else if (info.TagID == TagsEnum.ImageEnd)
            {
                this.isInImage = false;
            }
            else if (info.TagID == TagsEnum.CDATA)
            {
                // CDATA may contain '>' before its terminator, so the tag is extended to the first
                // "]]>".
                if (!info.Text.EndsWith("]]>", StringComparison.Ordinal))
                {
                    this.FindTagEnd(info, "]]>");
                    info.Text = StringHelper.Cut(this.text, info.IndexStart, info.IndexEnd);
                }

                if (this.skipCDATA && !info.Text.StartsWith("<![CDATA[<?xpacket", StringComparison.Ordinal) && this.isInImage)
                {
                    // CDATA inside an image is replaced by a numbered placeholder unless it starts
                    // with "<![CDATA[<?xpacket". Numbers run 0, 1, 2 in parse order over the whole
                    // input, and IndexEnd still covers the original text.
                    info.Text = string.Format(CultureInfo.InvariantCulture, "<CDATA id=\"{0}\"/>", this.counterCDATA++);
                }
            }
        }
    }
}
