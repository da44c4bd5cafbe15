#region Using directives

using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

#endregion

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers
{
    using System.Diagnostics;

    /// <summary>
    /// Class hold output items.
    /// It can be:
    /// - text
    /// - start/end structure,formatting
    /// - self closed structure,formatting
    /// - context info begin
    /// By default, all the items are structure
    /// </summary>
    [DebuggerDisplay("[{Type==Filters.Icml.DynamicParser.TypeOutput.Text?\"T\":Type==Filters.Icml.DynamicParser.TypeOutput.InLineTag?\"I\":Type==Filters.Icml.DynamicParser.TypeOutput.ContextInfo?\"C\":Type==Filters.Icml.DynamicParser.TypeOutput.StructureTag?\"S\":Type==Filters.Icml.DynamicParser.TypeOutput.StartFormattingTag || Type==Filters.Icml.DynamicParser.TypeOutput.EndFormattingTag?\"F\":string.Empty}]:{Tag.Text}")]
    internal sealed class IcmlParts : MetadataContainer
    {
        /// <summary>
        /// Constructor.
        /// Copies by value
        /// </summary>
        /// <param name="source"></param>
        private IcmlParts(IcmlParts source)
            : base(source)
        {
            // Copy constructor used by Clone: the base copy and the Tag clone keep the copy
            // independent, while ContextProperties and FormattingInProperties are shared by
            // reference.
            Type = source.Type;
            Tag = source.Tag.Clone();
            TableIndex = source.TableIndex;
            UnknownTagSelf = source.UnknownTagSelf;
            StoryIndex = source.StoryIndex;
            // Although ContextInfo is marked 'mutable' in the official doc, official examples 
            // demonstrate that it should really be treated as immutable. Thus, no need to clone it.
            ContextProperties = source.ContextProperties;
            IsNeedsToBeStoredInXliff = source.IsNeedsToBeStoredInXliff;
            this.FormattingInProperties = source.FormattingInProperties;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="tag"></param>
        public IcmlParts(TypeOutput type, TagInfo tag)
        {
            Type = type;
            Tag = tag;
            // -1 means the part belongs to no table or story.
            TableIndex = -1;
            StoryIndex = -1;
            ContextProperties = null;
            // The XLIFF storage flag is derived from the tag kind; the longer constructor then
            // replaces it with the value passed in.
            IsNeedsToBeStoredInXliff = TagDirectory.IsNeedsToBeStoredInXliff(tag.IcmlTag);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="tag"></param>
        public IcmlParts(TypeOutput type, TagInfo tag,
            bool isNeedsToBeStoredInXliff, int tableIndex, string unknownTagSelf, int storyIndex)
            : this(type, tag)
        {
            TableIndex = tableIndex;
            UnknownTagSelf = unknownTagSelf;
            StoryIndex = storyIndex;
            IsNeedsToBeStoredInXliff = isNeedsToBeStoredInXliff;
        }

        public TagInfo Tag { get; set; }

        public TypeOutput Type { get; set; }

        public string ID { get; set; }

        public int TableIndex { get; private set; }

        public string UnknownTagSelf { get; private set; }

        public int StoryIndex { get; private set; }

        /// <summary>
        /// Specfies properties of Ace context associated with this tag (if this is a context tag).
        /// </summary>
        public IContextProperties ContextProperties { get; set; }

        public bool IsNeedsToBeStoredInXliff { get; private set; }

        /// <summary>
        /// Determines if the instance is an open tag of a level.
        /// </summary>
        public bool IsLevelOpen
        {
            get
            {
                switch (Tag.IcmlTag)
                {
                    case IcmlTags.TableStart:
                    case IcmlTags.FootnoteStart:
                    case IcmlTags.HyperlinkStart:
                    case IcmlTags.XmlElementStart:
                        return true;
                    // Self closing note tag doesn't mean anything.
                    case IcmlTags.NoteStart:
                        // A note tag that closes itself holds no content, so it opens no level;
                        // the note opens a level only when it is not self-closing.
                        if (!Tag.Text.EndsWith("/>", StringComparison.Ordinal))
                        {
                            return true;
                        }
                        break;
                    case IcmlTags.HiddenTextStart:
                        // These are also used as a special text label for both skeletons and rich text.
                        // To a skeleton label must not have any side effects except rich text 
                        // processing. This conditional would (== should) never apply to a skeleton, 
                        // they don't have this tag added.
                        if (this.Type != Filters.Icml.DynamicParser.TypeOutput.StructureTag)
                        {
                            // Only these tags create a structure. Same structure tag with the 
                            // self closing tag is ignored. This same rule applied on close level
                            // tags.
                            return true;
                        }
                        break;
                }

                return false;
            }
        }

        /// <summary>
        /// Determines if the instance is a close tag of a level.
        /// </summary>
        public bool IsLevelClose
        {
            get
            {
                // NoteEnd and HiddenTextEnd always count as closes, because the matching
                // self-closing or structure opens never reach this point.
                switch (Tag.IcmlTag)
                {
                    case IcmlTags.TableEnd:
                    case IcmlTags.FootnoteEnd:
                    case IcmlTags.NoteEnd:
                    case IcmlTags.HyperlinkEnd:
                    case IcmlTags.HiddenTextEnd:
                    case IcmlTags.XmlElementEnd:
                        return true;
                }

                return false;
            }
        }

		public IFormattingGroup FormattingInProperties { get; set; }

		public static IcmlParts CreateStructureIcmlPart(string content)
        {
            // Raw markup wrapped as a structure part, with no tag kind, no table and no story.
            return new IcmlParts(TypeOutput.StructureTag,
                new TagInfo() { Text = content, IcmlTag = IcmlTags.None });
        }

        /// <summary>
        /// Deep enough copy of the structure
        /// TagInfo->Clone
        /// ContextInfo->not cloned because it's read-only
        /// 
        /// Hopefully cheap enough for use in cloning of collection of structures
        /// </summary>
        /// <returns></returns>
        public IcmlParts Clone()
        {
            // The constructor's base(source) call already fills the metadata; copying it again
            // here adds nothing, because SetMetaData never overwrites by default.
            IcmlParts cloned = new IcmlParts(this);
            this.CopyMetadataToContainer(cloned);

            return cloned;
        }

        public bool IsBreak()
        {
            return Tag.IcmlTag == IcmlTags.Break;
        }
    }
}
