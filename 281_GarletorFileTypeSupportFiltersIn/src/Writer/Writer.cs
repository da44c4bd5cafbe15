using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Settings;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer
{
    #region CustomStylePart class
    /// <summary>
    /// A style part with an id, a name, the ids of the original styles
    /// and a set of attributes.
    /// </summary>
    class CustomStylePart
    {
        /// <summary>
        /// Attributes is not initialised here and stays null until assigned, unlike
        /// OriginalStyleIDs.
        /// </summary>
        public CustomStylePart(string id, string name)
        {
            ID = id;
            Name = name;
            OriginalStyleIDs = new List<string>();
        }

        public string ID
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

        public List<string> OriginalStyleIDs
        {
            get;
            set;
        }

        public Dictionary<string, string> Attributes
        {
            get;
            set;
        }
    }
    #endregion

    #region WriterPart class
    /// <summary>
    /// A part of the written content that keeps its tag type, tag content,
    /// formatting and metadata.
    /// </summary>
    public class WriterPart : MetaDataContainer
    {
        private string tagContent;

        #region Contructors
        internal WriterPart(IContextProperties contexts)
            : this(TagType.ContextInfo)
        {
            // A part built from contexts with a null or empty list keeps null Formatting and no
            // metadata. Only the first context is used.
            if (contexts.Contexts != null && contexts.Contexts.Count > 0)
            {
                // The formatting group is taken by reference, not copied.
                this.Formatting = contexts.Contexts[0].DefaultFormatting;
                this.CopyMetaDataFrom(contexts.Contexts[0]);
            }
        }

        internal WriterPart(IStructureTagProperties tagInfo)
            : this(TagType.StructureTag, tagInfo.TagContent, tagInfo)
        {
        }

        internal WriterPart(IPlaceholderTagProperties tagInfo)
            : this(TagType.InLineTag, tagInfo.TagContent, tagInfo)
        {
        }

        internal WriterPart(IStartTagProperties tagInfo)
            : this(TagType.TagPairStart, tagInfo.TagContent, tagInfo)
        {
            // Only start tags carry formatting. End, placeholder and structure parts leave
            // Formatting null.
            this.Formatting = tagInfo.Formatting;
        }

        internal WriterPart(IEndTagProperties tagInfo)
            : this(TagType.TagPairEnd, tagInfo.TagContent, tagInfo)
        {
        }

        /// <summary>
        /// Text is passed through TagContent, so TagID is also computed for plain text. It normally
        /// resolves to Unknown unless the text starts with a known node name.
        /// </summary>
        internal WriterPart(ITextProperties textInfo)
            : this(TagType.Text, textInfo.Text)
        {

        }


        private WriterPart(TagType tagType)
        {
            this.TagType = tagType;
        }

        internal WriterPart(TagType tagType, string tagContent)
            : this(tagType)
        {
            // This goes through the property setter rather than the field, so TagID is always
            // derived from the content. Assigning the field directly would leave TagID stale.
            this.TagContent = tagContent;
        }

        private WriterPart(TagType tagType, string tagContent, IMetaDataContainer metadataContainer)
            : this(tagType, tagContent)
        {
            // Metadata is copied after TagContent and TagType are set, so the copy cannot alter
            // either of them.
            this.CopyMetaDataFrom(metadataContainer);
        }
        #endregion

        #region Public variables
        internal TagType TagType { get; private set; }

        /// <summary>
        /// The tag content; setting it also determines the "TagID".
        /// </summary>
        internal string TagContent
        {
            get
            {
                return this.tagContent;
            }
            private set
            {
                this.tagContent = value;
                // For example, content starting with "<cf" maps to FormattingStart. Null content
                // maps to Unknown.
                this.TagID = FilterTagDirectory.GetTagID(value);
            }
        }

        /// <summary>
        /// The formatting that applies to this part.
        /// </summary>
        internal IFormattingGroup Formatting { get; set; }


        /// <summary>
        /// Gets the type of structured tag. This will return "Unknown" if this
        /// is not a structured tag.
        /// </summary>
        internal FilterTagsEnum TagID { get; private set; }
        #endregion

        /// <summary>
        /// Debug info
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Null content produces a string starting with the separator, because string
            // concatenation treats null as empty.
            return this.tagContent + "  " + base.ToString();
        }
    }
    #endregion

    public static class FilterTagDirectory
    {
        /// <summary>
        /// The dictionary is filled once by the static constructor and only read afterwards, so
        /// concurrent TryGetValue calls are fine. Keys are compared ordinally and case-sensitively.
        /// </summary>
        static readonly Dictionary<string, FilterTagsEnum> fullDictionary;

        // static constructor
        static FilterTagDirectory()
        {
            // Dictionary.Add throws on a duplicate key. If a FilterTags constant equals one of the
            // literals here, type initialisation fails and every later use of the class throws
            // TypeInitializationException.
            fullDictionary = new Dictionary<string, FilterTagsEnum>();
            // The opening keys keep their leading "<" and omit the closing ">", while closing keys
            // are full tags such as "</p>". This assumes StringHelper.NodeName returns keys of
            // exactly those shapes.
            fullDictionary.Add("<p", FilterTagsEnum.ParagraphStartClosed);
            fullDictionary.Add("</p>", FilterTagsEnum.ParagraphEnd);
            fullDictionary.Add("<cf", FilterTagsEnum.FormattingStart);
            fullDictionary.Add("</cf>", FilterTagsEnum.FormattingEnd);
            fullDictionary.Add(FilterTags.StoryStart, FilterTagsEnum.StoryStart);
            fullDictionary.Add("<br", FilterTagsEnum.BreakClosed);

            fullDictionary.Add("<note", FilterTagsEnum.NoteStart);
            fullDictionary.Add("<fn", FilterTagsEnum.FootnoteStart);

            //Tables
            fullDictionary.Add("<table", FilterTagsEnum.TableStart);
            fullDictionary.Add("<cell", FilterTagsEnum.CellStart);

            //References (Links)
            fullDictionary.Add("<ref", FilterTagsEnum.RefStart);
            fullDictionary.Add("<ace", FilterTagsEnum.Ace);

            //Objects, Chars & Symbols
            fullDictionary.Add("<object", FilterTagsEnum.ObjectStart);
            fullDictionary.Add("<char", FilterTagsEnum.CharStart);
            fullDictionary.Add("<symbol", FilterTagsEnum.SymbolStart);

            //Bookmarks & XRefs
            fullDictionary.Add("<bookmark", FilterTagsEnum.Bookmark);
            fullDictionary.Add("<hyperlink", FilterTagsEnum.Hyperlink);
            fullDictionary.Add("<xr", FilterTagsEnum.XR);
            fullDictionary.Add("<variable", FilterTagsEnum.VariableReference);

            //Indexing
            fullDictionary.Add("<ie", FilterTagsEnum.IndexEntryStart);
            fullDictionary.Add(FilterTags.IndexTopicStart, FilterTagsEnum.IndexTopicStart);
            fullDictionary.Add(FilterTags.IndexTopicEnd, FilterTagsEnum.IndexTopicEnd);

            //Sorting
            fullDictionary.Add("<so", FilterTagsEnum.SortOrderStart);
            fullDictionary.Add("</so>", FilterTagsEnum.SortOrderEnd);

            fullDictionary.Add("<cnt", FilterTagsEnum.ConditionStart);
            fullDictionary.Add("</cnt>", FilterTagsEnum.ConditionEnd);
            fullDictionary.Add("<hcnt", FilterTagsEnum.HiddenText);

            fullDictionary.Add("<tag", FilterTagsEnum.SpecialTagStart);
            fullDictionary.Add("</tag>", FilterTagsEnum.SpecialTagEnd);
            // "<tag-start" and "<tag-end" are separate keys from "<tag". The lookup is by exact
            // node name, not by prefix, so no ordering between these entries matters.
            fullDictionary.Add("<tag-start", FilterTagsEnum.SpecialTagInlineStart);
            fullDictionary.Add("<tag-end", FilterTagsEnum.SpecialTagInlineEnd);

            fullDictionary.Add("<group", FilterTagsEnum.GroupStart);

            // Datamerge placeholders
            fullDictionary.Add("<datamerge", FilterTagsEnum.DataMerge);
        }

        /// <summary>
        /// Unknown is returned both for null input and for any node name that has no entry, so
        /// callers cannot tell those two cases apart.
        /// </summary>
        public static FilterTagsEnum GetTagID(string tagContent)
        {
            if (tagContent != null)
            {
                string tagType = StringHelper.NodeName(tagContent);
                FilterTagsEnum tagEnum;
                if (fullDictionary.TryGetValue(tagType, out tagEnum))
                    return tagEnum;
            }
            return FilterTagsEnum.Unknown;
        }
    }
}
