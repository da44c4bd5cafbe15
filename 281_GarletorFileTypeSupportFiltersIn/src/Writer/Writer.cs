/*
 * Collects the translated content the framework streams in and writes the translated INX file from
 * it. Between one structure tag and its matching end tag, every context, tag and text becomes a
 * WriterPart in one group, and each finished group goes to the updater chosen by the element name.
 * The call order matters: SetFileProperties must come before StartOfInput, which builds the merger
 * and the updaters the content calls rely on, and EndOfInput comes last. In EndOfInput the merger
 * reads the original again and writes it through Write, which sends text to the newest pushed
 * custom writer or else to the open output file, and notes every aid marker written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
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
        /// OriginalStyleIDs starts as an empty list, but Attributes is not set here and stays null
        /// until a caller assigns it.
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
        /// <summary>
        /// Backing field, so that every assignment through the TagContent setter also works out
        /// TagID again.
        /// </summary>
        private string tagContent;

        #region Contructors
        /// <summary>
        /// Only the first context gives the formatting and metadata; with a null or empty context
        /// list, Formatting stays null. TagContent is never assigned on this path, so TagID keeps
        /// the enum's default value instead of being looked up.
        /// </summary>
        internal WriterPart(IContextProperties contexts)
            : this(TagType.ContextInfo)
        {
            if (contexts.Contexts != null && contexts.Contexts.Count > 0)
            {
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

        /// <summary>
        /// Of all the tag parts, only paired start tags carry formatting.
        /// </summary>
        internal WriterPart(IStartTagProperties tagInfo)
            : this(TagType.TagPairStart, tagInfo.TagContent, tagInfo)
        {
            this.Formatting = tagInfo.Formatting;
        }

        internal WriterPart(IEndTagProperties tagInfo)
            : this(TagType.TagPairEnd, tagInfo.TagContent, tagInfo)
        {
        }

        /// <summary>
        /// Text also goes through the TagContent setter, so TagID is looked up for plain text as
        /// well.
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
            this.TagContent = tagContent;
        }

        /// <summary>
        /// The content is set first, which also fixes TagID, and then the metadata is copied from
        /// the framework's tag properties.
        /// </summary>
        private WriterPart(TagType tagType, string tagContent, IMetaDataContainer metadataContainer)
            : this(tagType, tagContent)
        {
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
                // A null value gives FilterTagsEnum.Unknown, because GetTagID checks for null
                // before looking anything up.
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
            return this.tagContent + "  " + base.ToString();
        }
    }
    #endregion

    /// <summary>
    /// A static lookup, built once when the type is first used, that maps the node name of a tag to
    /// its FilterTagsEnum value.
    /// </summary>
    public static class FilterTagDirectory
    {
        /// <summary>
        /// Most keys are start-tag prefixes without the closing '&gt;', and a few are complete end
        /// tags such as "&lt;/p&gt;". Dictionary.Add throws on a repeated key, so the FilterTags
        /// constants must not match any literal key, or the static constructor fails and the type
        /// can no longer be used.
        /// </summary>
        static readonly Dictionary<string, FilterTagsEnum> fullDictionary;

        // static constructor
        static FilterTagDirectory()
        {
            fullDictionary = new Dictionary<string, FilterTagsEnum>();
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
            fullDictionary.Add("<tag-start", FilterTagsEnum.SpecialTagInlineStart);
            fullDictionary.Add("<tag-end", FilterTagsEnum.SpecialTagInlineEnd);

            fullDictionary.Add("<group", FilterTagsEnum.GroupStart);

            // Datamerge placeholders
            fullDictionary.Add("<datamerge", FilterTagsEnum.DataMerge);
        }

        /// <summary>
        /// The key is whatever StringHelper.NodeName returns for the tag. The match is exact and
        /// case-sensitive, and null content or an unlisted name gives Unknown.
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

    #region Writer class
    /// <summary>
    /// The INX writer. It takes the translated content in groups, each from the structure tag the
    /// parser opened it with to its end tag: a story, a button's link, the text variables, the
    /// cross-reference formats, the file information, a table of contents or index title, or an index
    /// topic no text refers to. Each group goes to the updater of its kind. When the content has
    /// ended it reads the original file again and writes it to the output with each updater putting
    /// its content in place, then adds the character styles the translation needs.
    /// </summary>
    public class Writer : AbstractNativeFileWriter, INativeContentCycleAware, ISettingsAware, IInxWriter
    {
        /// <summary>
        /// Turns quick-insert inline tags back into native ones before they are stored; see
        /// InlineStartTag and InlineEndTag.
        /// </summary>
        private readonly QuickInsertWriter quickInsertWriter = new QuickInsertWriter();
        /// <summary>
        /// The Self values of the processing instructions written so far; IsAidProcessed reads it
        /// so that updaters can tell whether an object has already been written.
        /// </summary>
        private readonly HashSet<string> processedAids = new HashSet<string>();
        /// <summary>
        /// A stack so that redirections can be nested; Write always writes to the most recently
        /// pushed writer.
        /// </summary>
        private readonly Stack<StreamWriter> customWriters = new Stack<StreamWriter>();
        private IFileProperties fileProperties;
        /// <summary>
        /// Not null only while ContentMerger.Merge runs inside EndOfInput.
        /// </summary>
        private StreamWriter output;

        private ContentUpdaters.StoryUpdater storyUpdater;
        private ContentUpdaters.VariableUpdater variableUpdater;
        private ContentUpdaters.ButtonUpdater buttonUpdater;
        private FeatureHandlers.XRFormatUpdater xrFormatUpdater;
        private FeatureHandlers.TablesTitleUpdater tablesTitleUpdater;
        private Merger.FileInfoMerger fileInfoMerger;

        /// <summary>
        /// groupParts is null while no group is open, and any non-structure content that arrives
        /// then is dropped. groupDepth counts the open elements that have the same name as the
        /// group.
        /// </summary>
        private List<WriterPart> groupParts;
        private string groupName;
        private int groupDepth;

        /// <summary>
        /// Defaults are created here so that the settings and managers exist even if
        /// InitializeSettings is never called.
        /// </summary>
        public Writer()
        {
            Settings = new UserSettings();
            StyleManager = new StyleManager();
            FontMappingManager = new FontMappingManager();
        }

        public StyleManager StyleManager { get; private set; }

        public Merger.ContentMerger ContentMerger { get; private set; }

        public FeatureHandlers.UrlUpdater UrlUpdater { get; private set; }

        public StyleUpdater StyleUpdater { get; private set; }

        public IMetaDataContainer ParserMetadata { get; private set; }

        public FeatureHandlers.IndexEntryUpdater IndexEntryUpdater { get; private set; }

        public FontMappingManager FontMappingManager { get; private set; }

        public UserSettings Settings { get; private set; }

        #region ISettingsAware

        /// <summary>
        /// Overwrites the default settings and font mappings with the values stored for this
        /// configuration.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            Settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            FontMappingManager.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        #endregion

        #region INativeContentCycleAware

        /// <summary>
        /// SourceLanguage is read without a null check, but a missing target language is passed on
        /// to StyleManager as null.
        /// </summary>
        public void SetFileProperties(IFileProperties properties)
        {
            fileProperties = properties;
            var conversionProperties = properties.FileConversionProperties;
            ParserMetadata = conversionProperties;
            StyleManager.SourceLanguage = conversionProperties.SourceLanguage.CultureInfo;
            StyleManager.TargetLanguage = conversionProperties.TargetLanguage == null ? null : conversionProperties.TargetLanguage.CultureInfo;
        }

        /// <summary>
        /// Reads the original's styles and registers the updaters with the merger that will read it again.
        /// </summary>
        public void StartOfInput()
        {
            // GetSourceFilePath reads fileProperties, so SetFileProperties must already have been
            // called. Each updater gets this writer so that it can call Write and the shared
            // managers.
            ContentMerger = new Merger.ContentMerger(this, GetSourceFilePath());
            StyleUpdater = new StyleUpdater(this);
            UrlUpdater = new FeatureHandlers.UrlUpdater(this);
            IndexEntryUpdater = new FeatureHandlers.IndexEntryUpdater(this);
            storyUpdater = new ContentUpdaters.StoryUpdater(this);
            variableUpdater = new ContentUpdaters.VariableUpdater(this);
            buttonUpdater = new ContentUpdaters.ButtonUpdater(this);
            xrFormatUpdater = new FeatureHandlers.XRFormatUpdater(this);
            tablesTitleUpdater = new FeatureHandlers.TablesTitleUpdater(this);
            fileInfoMerger = new Merger.FileInfoMerger(this);
        }

        /// <summary>
        /// Writes the original with the translated content in place to the output file.
        /// </summary>
        public void EndOfInput()
        {
            // The merged result goes to a temporary file first; the using block disposes of it
            // whatever happens to the steps after it.
            using (var merged = new TempFileManager())
            {
                // UTF-8 without a byte order mark. The writer is disposed, and so flushed, before
                // the style pass reads the file.
                using (output = new StreamWriter(merged.FilePath, false, new UTF8Encoding(false)))
                {
                    ContentMerger.Merge();
                }

                // Clearing output makes any later Write without a custom writer throw instead of
                // writing to a closed stream.
                output = null;
                // UpdateStylesInFile may return the same temp file or a new one. Only a new one is
                // disposed here, because the outer using already disposes of merged.
                TempFileManager withStyles = StyleUpdater.UpdateStylesInFile(merged);
                try
                {
                    // Overwrites any file already at the output path.
                    File.Copy(withStyles.FilePath, OutputProperties.OutputFilePath, true);
                }
                finally
                {
                    if (withStyles != merged)
                    {
                        withStyles.Dispose();
                    }
                }
            }
        }

        #endregion

        #region Content

        /// <summary>
        /// Context changes are only kept inside an open group.
        /// </summary>
        public override void ChangeContext(IContextProperties contexts)
        {
            if (groupParts != null)
            {
                groupParts.Add(new WriterPart(contexts));
            }
        }

        /// <summary>
        /// Example: "&lt;Story Self=\"u1\"&gt;" opens the group "Story" and then raises the depth
        /// to 1. "&lt;p&gt;" and "&lt;/p&gt;" are only added. "&lt;/Story&gt;" lowers the depth to
        /// 0 and sends all four parts to AddGroup. The depth is lowered only when the end tag
        /// matches "&lt;/" + groupName + "&gt;" exactly, so a nested "&lt;Story&gt;" needs its own
        /// end tag before the group closes.
        /// </summary>
        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            string content = tagInfo.TagContent;
            if (groupParts == null)
            {
                // An end tag or a self-closed tag outside any group cannot start one and is
                // ignored.
                if (StringHelper.IsEndTag(content) || StringHelper.IsClosedTag(content))
                {
                    return;
                }

                groupParts = new List<WriterPart>();
                groupName = GroupName(content);
                groupDepth = 0;
            }

            groupParts.Add(new WriterPart(tagInfo));
            if (StringHelper.IsEndTag(content))
            {
                if (content == "</" + groupName + ">" && --groupDepth == 0)
                {
                    // groupParts is cleared before the group is handed on, so the next structure
                    // tag opens a new group.
                    List<WriterPart> parts = groupParts;
                    groupParts = null;
                    AddGroup(groupName, parts);
                }
            }
            else if (!StringHelper.IsClosedTag(content) && GroupName(content) == groupName)
            {
                groupDepth++;
            }
        }

        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            // The quick-insert writer may return replacement properties; when it returns null, the
            // original tag is used.
            AddPart(new WriterPart(quickInsertWriter.InlineStartTag(tagInfo) ?? tagInfo));
        }

        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            AddPart(new WriterPart(quickInsertWriter.InlineEndTag(tagInfo) ?? tagInfo));
        }

        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            AddPart(new WriterPart(tagInfo));
        }

        public override void Text(ITextProperties textInfo)
        {
            AddPart(new WriterPart(textInfo));
        }

        #endregion

        #region IInxWriter

        /// <summary>
        /// Writes to the output (or to the writer set in its place) and notes the markers of the
        /// objects (aid processing instructions) written.
        /// </summary>
        public void Write(string content)
        {
            // Null or empty content is skipped entirely, so nothing is written and no aids are
            // noted for it.
            if (string.IsNullOrEmpty(content))
            {
                return;
            }

            NoteAids(content);
            // With no custom writer pushed and no output open, that is outside Merge, the call
            // throws.
            StreamWriter target = customWriters.Count > 0 ? customWriters.Peek() : output;
            if (target == null)
            {
                throw new InvalidOperationException("The INX writer has no output open.");
            }

            target.Write(content);
        }

        public bool IsAidProcessed(string aidId)
        {
            // A null id is never reported as processed.
            return aidId != null && processedAids.Contains(aidId);
        }

        public void SetCustomWriter(StreamWriter writer)
        {
            // Each push must be matched by an UnSetCustomWriter; until then, every Write goes to
            // this writer.
            customWriters.Push(writer);
        }

        public void UnSetCustomWriter()
        {
            // Stack.Pop throws InvalidOperationException when nothing has been pushed.
            customWriters.Pop();
        }

        #endregion

        private void AddPart(WriterPart part)
        {
            if (groupParts != null)
            {
                groupParts.Add(part);
            }
        }

        /// <summary>
        /// The element name of a start tag: "Story" for "&lt;Story&gt;", "metadata" for "&lt;metadata".
        /// </summary>
        private static string GroupName(string startTag)
        {
            // Example: "<Story Self=\"u1\">" gives "Story", and "<br/>" gives "br". An end tag
            // would give an empty string because of its '/', which is why callers pass only start
            // tags.
            string name = startTag.TrimStart('<');
            int end = name.IndexOfAny(new[] { ' ', '>', '/' });
            return end < 0 ? name : name.Substring(0, end);
        }

        private void AddGroup(string name, IList<WriterPart> parts)
        {
            // A group whose name has no case here is dropped without being written anywhere.
            switch (name)
            {
                case "Story":
                    storyUpdater.AddWriterParts(parts);
                    break;
                case "ButtonHyperlink":
                    buttonUpdater.AddWriterParts(parts);
                    break;
                case "text-variables":
                    variableUpdater.AddWriterParts(parts);
                    break;
                case "xr-formats":
                    xrFormatUpdater.AddWriterParts(parts);
                    break;
                case "metadata":
                    fileInfoMerger.AddWriterParts(parts);
                    break;
                case "TOCtitle":
                case "indextitle":
                    tablesTitleUpdater.AddWriterParts(parts);
                    break;
                case "IndexTopic":
                    IndexEntryUpdater.AddWriterParts(parts);
                    break;
            }
        }

        private void NoteAids(string content)
        {
            // Finds each processing instruction in the content, cuts it out up to and including
            // "?>", and records its Self attribute. Example: an instruction starting at 0 whose
            // "?>" is at 20 gives a substring of length 20 + 2 - 0 = 22. An instruction without
            // "?>" ends the scan.
            int start = content.IndexOf(NativeTags.InstructionStart, StringComparison.Ordinal);
            while (start >= 0)
            {
                int end = content.IndexOf("?>", start, StringComparison.Ordinal);
                if (end < 0)
                {
                    return;
                }

                string id = StringHelper.AttributeValue(content.Substring(start, end + 2 - start), NativeAttributes.Self, true);
                if (id != null)
                {
                    processedAids.Add(id);
                }

                // Searching again from the end of the previous instruction keeps the same
                // instruction from being found twice.
                start = content.IndexOf(NativeTags.InstructionStart, end, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// The original the parser read, kept as its dependency file; else the original path.
        /// </summary>
        private string GetSourceFilePath()
        {
            // Search order: an INPUT_FILE dependency whose current file exists, then that
            // dependency's original path if it exists on disk, then the conversion's original
            // path. If none of these is found, a FileTypeSupportException is thrown with that
            // original path in its message.
            var conversionProperties = fileProperties.FileConversionProperties;
            foreach (var dependencyFile in conversionProperties.DependencyFiles)
            {
                if (dependencyFile.Id != StringConstants.INPUT_FILE)
                {
                    continue;
                }

                if (dependencyFile.FileExists)
                {
                    return dependencyFile.CurrentFilePath;
                }

                if (File.Exists(dependencyFile.OriginalFilePath))
                {
                    return dependencyFile.OriginalFilePath;
                }
            }

            if (File.Exists(conversionProperties.OriginalFilePath))
            {
                return conversionProperties.OriginalFilePath;
            }

            throw new FileTypeSupportException(string.Format(CultureInfo.InvariantCulture, Resources.StringResources.SourceFileNotFound, conversionProperties.OriginalFilePath));
        }
    }
    #endregion
}
