/*
 * Specializes the streaming tag parser for the markup this filter reads. It tracks which document
 * section the current position lies in and hands style, color and version tags to an optional
 * StyleManager. The base Next calls BeforeParsing before advancing and AfterParsing after a tag is
 * found. A flag is therefore set when its start tag is returned and cleared only once the parser
 * moves past the matching end tag. The content flag drives IsInContent, which decides whether the
 * base parser also returns the text between tags.
 */
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.TagParser
{
    internal class TagParser : TagParserBase, ITagParser
    {
        /// <summary>
        /// Gets a value indicating whether this is changes tracking in story.
        /// </summary>
        /// <value><c>true</c> if this is changes tracking in story; otherwise, <c>false</c>.</value>
        public bool IsChangesTrackingInStory { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether this instance is in document meta data.
        /// </summary>
        /// <value><c>true</c> if this instance is in document meta data; otherwise, <c>false</c>.</value>
        public bool IsInDocumentMetaData { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether this instance is in document.
        /// </summary>
        /// <value><c>true</c> if this instance is in document; otherwise, <c>false</c>.</value>
        public bool IsInDocument { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether this instance is in page index.
        /// </summary>
        /// <value><c>true</c> if this instance is in page index; otherwise, <c>false</c>.</value>
        public bool IsInPageIndex { get; protected set; }

        /// <summary>
        /// The style manager.
        /// </summary>
        private StyleManager styleManager;

        /// <summary>
        /// The level relative to the document.
        /// </summary>
        private int levelInDocument = -1;

        /// <summary>
        /// Outside content sections the base parser skips text and returns only tags. While this is
        /// true, it also returns the text runs between tags.
        /// </summary>
        protected override bool IsInContent
        {
            get
            {
                return this.IsInPcnt;
            }
        }

        private bool IsInPcnt { get; set; }

        /// <summary>
        /// The base constructor calls Init and feeds the first chunk before this body runs. The
        /// style manager can only be attached afterwards, with SetStyleManager, and is null until
        /// then.
        /// </summary>
        public TagParser(IStringFeeder feeder, bool skipCDATA = true)
            : base(feeder, skipCDATA)
        {
        }

        /// <summary>
        /// Sets the style manager.
        /// </summary>
        /// <param name="styleManager">The Style manager.</param>
        public void SetStyleManager(StyleManager styleManager)
        {
            this.styleManager = styleManager;
        }

        /// <summary>
        /// Runs from the base constructor, before the first tag is read.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            this.IsInDocumentMetaData = false;
            this.IsInPageIndex = false;
            this.IsInPcnt = false;
            this.IsChangesTrackingInStory = false;
        }

        /// <summary>
        /// Called at the start of Next, while TagID and IsTag still describe the previously
        /// returned item. A section flag therefore stays true while its end tag is the current item
        /// and is cleared only when the caller asks for the next one.
        /// </summary>
        protected override void BeforeParsing()
        {
            if (this.IsTag)
            {
                switch (this.TagID)
                {
                    case Directories.TagsEnum.ContentEnd:
                        this.IsInPcnt = false;
                        break;

                    case Directories.TagsEnum.StoryEnd:
                        this.IsChangesTrackingInStory = false;
                        break;

                    case Directories.TagsEnum.DocumentEnd:
                        this.IsInDocument = false;
                        break;

                    case Directories.TagsEnum.MetaDataEnd:
                        this.IsInDocumentMetaData = false;
                        break;

                    case Directories.TagsEnum.PageIndexEnd:
                        this.IsInPageIndex = false;
                        break;
                }
            }
        }

        protected override void AfterParsing()
        {
            if (this.IsTag)
            {
                // Tags that StringHelper.IsClosedTag accepts only feed the style manager and leave
                // the depth count untouched. All other tags update the section flags and then the
                // depth.
                if (StringHelper.IsClosedTag(this.ParsedText))
                {
                    this.AfterParsingAnalyzeClosedTag();
                    return;
                }

                this.AfterParsingAnalyzeTag();
                // Depth is updated after AfterParsingAnalyzeTag, so the MetaDataStart check sees
                // the depth from before the metadata tag itself is counted.
                this.UpdateLevelInDocument();
            }
        }

        /// <summary>
        /// Afters the parsing analyze closed tag.
        /// </summary> 
        private void AfterParsingAnalyzeClosedTag()
        {
            // Each definition is passed as raw tag text and is ignored while no StyleManager is
            // set. Swatches and mixed swatches go to AddColor, like plain colors.
            switch (this.TagID)
            {
                case Directories.TagsEnum.CharacterStyleStart:
                    if (this.styleManager != null)
                    {
                        this.styleManager.AddCharacterFormatting(this.ParsedText);
                    }
                    break;

                case Directories.TagsEnum.ParagraphStyleStart:
                    if (this.styleManager != null)
                    {
                        this.styleManager.AddParagraphFormatting(this.ParsedText);
                    }
                    break;

                case Directories.TagsEnum.Tint:
                    if (this.styleManager != null)
                    {
                        this.styleManager.AddTint(this.ParsedText);
                    }
                    break;

                case Directories.TagsEnum.ColorDefinition:
                    if (this.styleManager != null)
                    {
                        this.styleManager.AddColor(this.ParsedText);
                    }
                    break;

                case Directories.TagsEnum.SwatchDefinition:
                case Directories.TagsEnum.MixedSwatch:
                    if (this.styleManager != null)
                    {
                        this.styleManager.AddColor(this.ParsedText);
                    }
                    break;

                case Directories.TagsEnum.StrokeStyleDefinition:
                    if (this.styleManager != null)
                    {
                        this.styleManager.AddStrokeStyle(this.ParsedText);
                    }
                    break;
            }
        }

        /// <summary>
        /// Afters the parsing analyze tag.
        /// </summary>
        private void AfterParsingAnalyzeTag()
        {
            switch (this.TagID)
            {
                case Directories.TagsEnum.ContentStart:
                    this.IsInPcnt = true;
                    break;

                case Directories.TagsEnum.StoryStart:
                    // Change tracking counts as on only when the TCAc attribute is exactly b_t.
                    // Any other value turns the flag off for this story.
                    string tcac = StringHelper.AttributeValue(this.ParsedText, "TCAc", false);
                    this.IsChangesTrackingInStory = tcac == "b_t";
                    break;

                case Directories.TagsEnum.DocumentStart:
                    this.IsInDocument = true;
                    break;

                case Directories.TagsEnum.InstructionStart:
                    // Instruction tags seen before DocumentStart are passed on as version
                    // information; those inside the document are ignored.
                    if (this.styleManager != null && !this.IsInDocument)
                    {
                        this.styleManager.AddDocumentVersion(this.ParsedText);
                    }

                    break;
                case Directories.TagsEnum.GradientDefinition:
                // SwatchDefinition is also handled in the closed-tag switch, so it reaches
                // AddColor in either form.
                case Directories.TagsEnum.SwatchDefinition:
                    if (this.styleManager != null)
                    {
                        this.styleManager.AddColor(this.ParsedText);
                    }
                    break;

                case Directories.TagsEnum.MetaDataStart:
                    // Example: <Document> moves the depth from -1 to 0, and a following child
                    // start tag raises it to 1. A metadata start read next passes this check. One
                    // read directly after <Document> sees 0 and does not.
                    if (this.levelInDocument == 1)
                    {
                        this.IsInDocumentMetaData = true;
                    }

                    break;

                case Directories.TagsEnum.PageIndexStart:
                    this.IsInPageIndex = true;
                    break;
            }
        }

        /// <summary>
        /// Updates the level in document.
        /// </summary>
        private void UpdateLevelInDocument()
        {
            // Counts nesting below the document start tag. Outside the document the count is held
            // at -1, so the DocumentStart tag itself lands at 0.
            if (this.IsTag)
            {
                if (this.IsInDocument)
                {
                    if (StringHelper.IsEndTag(this.ParsedText))
                    {
                        // End tags lower the count by one; every other tag reaching here raises it
                        // by one.
                        this.levelInDocument--;
                    }
                    else
                    {
                        this.levelInDocument++;
                    }
                }
                else
                {
                    this.levelInDocument = -1;
                }
            }
        }
    }
}
