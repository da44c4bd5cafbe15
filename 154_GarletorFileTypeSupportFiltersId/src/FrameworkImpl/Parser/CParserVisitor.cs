/*
 * Walks the document twice over. First it visits the spreads and then the master spreads, reading
 * each spread's page items and collecting, in first-seen order, the stories their text frames
 * show. Then it reads each story's part in that order, followed by the stories no frame showed. It
 * sends each story's translatable paragraphs to the output as structure tags, context changes,
 * text, inline tag pairs and placeholders, and keeps a plain copy in _content. The document's own
 * texts come last and share one document element, which is opened on first use and closed at the
 * end only if it was opened. The story order collected in the first pass decides the sequence of
 * the second, so VisitDocument must visit spreads before stories.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Export;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Datacontainers;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Parser
{
    /// <summary>
    /// Walks the document and sends its text to the parser's output. The stories come in reading order: those the text
    /// frames of the spreads show (row by row, then the master spreads'), then the others in the document map's
    /// order. A story with text is sent between the structure tags &lt;story id="ID"&gt; and &lt;/story&gt;, each of
    /// its paragraphs with text in the context of its paragraph style; text of the paragraph's main character style
    /// range is sent as it is, text of another range in a tag pair &lt;cf uniqueid="..."&gt; named after its style, the
    /// special characters and the items the paragraph holds as placeholders. The document's own texts (index title,
    /// footnote options, file information) follow between &lt;document&gt; and &lt;/document&gt;.
    /// </summary>
    internal sealed class CParserVisitor : AbstractVisitor
    {
        /// <summary>
        /// Receives every structure tag, context change, inline tag and placeholder this visitor
        /// produces. Text goes out through _symbolProcessor, which is initialized with this same
        /// output.
        /// </summary>
        private readonly INativeExtractionContentHandler _output;
        private readonly IPropertiesFactory _propertiesFactory;
        private readonly SettingsCollection _settings;
        private readonly string _extractedArchivePath;
        private readonly Action<byte> _progress;
        private readonly SymbolProcessor _symbolProcessor = new SymbolProcessor();
        /// <summary>
        /// A plain-text copy of what was sent, with a line break after each paragraph and each
        /// document text. It is exposed through Content.
        /// </summary>
        private readonly StringBuilder _content = new StringBuilder();
        /// <summary>
        /// Story ids in the order their frames were first met. AddToStoryOrder skips ids already
        /// present, so a story threaded through several frames keeps its first position.
        /// </summary>
        private readonly List<string> _storyOrder = new List<string>();
        /// <summary>
        /// Set by VisitStory and cleared by VisitEndOfStory, which needs it to rebuild the story's
        /// context for the end tag.
        /// </summary>
        private CStory _story;
        /// <summary>
        /// Counted up in StartOfResource, before the story is read, so EndOfResource reports the
        /// share including the story just finished.
        /// </summary>
        private int _storiesDone;
        private int _storyCount;
        /// <summary>
        /// Set by OpenDocument on the first document text. A document with no index title, footnote
        /// option text or file information sends neither the document open tag nor the close tag.
        /// </summary>
        private bool _documentOpen;

        public CParserVisitor(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory, SettingsCollection settings,
            string extractedArchivePath, IFilterFactory factory, Action<byte> progress)
        {
            _output = output;
            _propertiesFactory = propertiesFactory;
            _settings = settings;
            _extractedArchivePath = extractedArchivePath;
            _progress = progress;
            Factory = factory;
            _symbolProcessor.Initialize(output, settings, propertiesFactory);
            _symbolProcessor.Initialize();
        }

        public override IFilterFactory Factory { get; set; }

        /// <summary>The text sent so far.</summary>
        public override string Content => _content.ToString();

        #region document and stories

        public override void VisitDocument(CDocument document)
        {
            // Normal spreads come first, then master spreads, and a null list counts as empty. A
            // spread whose part cannot be found is not visited, so its frames add nothing to the
            // story order.
            foreach (var spread in (document.Spreads ?? new ArrayList()).OfType<ASpread>().Concat((document.MasterSpreads ?? new ArrayList()).OfType<ASpread>()))
            {
                if (ReadSpread(document, spread))
                {
                    spread.Accept(this);
                }
            }
            // Example: the map lists stories A, B and C, and the frames gave the order [C, A]. The
            // output order is then C, A, B. An id in the order with no matching story is dropped
            // by the null filter.
            var stories = (document.Stories ?? new ArrayList()).OfType<CStory>().ToList();
            var ordered = _storyOrder.Select(id => stories.FirstOrDefault(story => story.Id == id)).Where(story => story != null)
                .Concat(stories.Where(story => !_storyOrder.Contains(story.Id)))
                .ToList();
            // This count includes stories that later turn out unreadable or empty, because each of
            // them still takes one progress step.
            _storyCount = ordered.Count;
            foreach (var story in ordered)
            {
                // StartOfResource and EndOfResource bracket every story, read or not, so progress
                // reaches its end even when parts are missing.
                StartOfResource(story);
                if (ReadStory(Factory, _extractedArchivePath, _settings, story))
                {
                    // PreProcess runs only on a story whose part was read. The writer repeats the
                    // same read-then-preprocess order before it writes.
                    story.PreProcess(story);
                    story.Accept(this);
                }
                EndOfResource(story);
            }
            // The index title is visited only when the document has an index. Footnote options and
            // file information are visited whenever they exist, and each of them may open the
            // document element.
            if (document.HasIndex)
            {
                document.IndexOption?.Accept(this);
            }
            document.FnOption?.Accept(this);
            document.FileInformation?.Accept(this);
            // Closes the document element only if one of the visits above opened it, so the writer
            // always receives a matched pair.
            if (_documentOpen)
            {
                Structure(IdmlConstants.DOCUMENT_CLOSE_TAG, IdmlConstants.DOCUMENT_TAG);
            }
        }

        public override void VisitSpread(CSpread spread)
        {
            VisitPageItems(spread.GetItems());
        }

        public override void VisitMasterSpread(CMasterSpread masterSpread)
        {
            VisitPageItems(masterSpread.GetItems());
        }

        /// <summary>
        /// A text frame adds nothing but its parent story's id to the order. The story's text is
        /// sent later, in the story pass.
        /// </summary>
        public override void VisitTextFrame(CTextFrame textFrame)
        {
            AddToStoryOrder(textFrame);
        }

        public override void VisitEndnoteTextFrame(CEndnoteTextFrame endnoteTextFrame)
        {
            AddToStoryOrder(endnoteTextFrame);
        }

        /// <summary>
        /// A button's page items are visited recursively, so frames nested inside buttons also add
        /// to the story order.
        /// </summary>
        public override void VisitButton(CButton button)
        {
            VisitPageItems(button.GetItems());
        }

        /// <summary>
        /// Groups, multi-state objects and their states hold page items; frames and shapes show no story.
        /// </summary>
        public override void VisitPageItem(APageItemContainer pageItem)
        {
            // The container can name a parent story itself, and its nested items are then walked
            // for further frames.
            AddToStoryOrder(pageItem);
            VisitPageItems(pageItem.GetItems());
        }

        public override void VisitStory(CStory story)
        {
            // A story without a translatable paragraph sends nothing, not even its story tags, so
            // the writer receives no translation for it.
            if (!story.TranslatableParagraphs.Any())
            {
                return;
            }
            _story = story;
            _output.ChangeContext(StoryContexts(story));
            // The writer takes a structure tag starting with the story tag name and a space as a
            // story's start, and reads the id from an id attribute that follows directly. Both
            // rely on the shape this format produces; the third argument is left empty.
            Structure(string.Format(CultureInfo.InvariantCulture, IdmlConstants.STORYSTARTTAG_FORMAT, IdmlConstants.STORY_TAG, story.Id, string.Empty),
                IdmlConstants.STORY_TAG);
            // Each visitable item is dispatched. Paragraph style ranges send their paragraphs,
            // while unknown elements at story level send nothing (see VisitUnknownElement).
            foreach (var item in story.Items ?? new ArrayList())
            {
                (item as IVisitable)?.Accept(this);
            }
            VisitEndOfStory();
        }

        /// <summary>
        /// The story's end tag, in the story's context again.
        /// </summary>
        public override void VisitEndOfStory()
        {
            // Paragraphs switched the context to their own styles, so the story context is set
            // again to keep the end tag in the story's location.
            _output.ChangeContext(StoryContexts(_story));
            Structure(IdmlConstants.StoryEndTag, IdmlConstants.STORY_TAG);
            _story = null;
        }

        private IContextProperties StoryContexts(CStory story)
        {
            // Unlike ParagraphContexts, which uses TryGetValue, this looks up the standard data
            // with the indexer, so the story's context type must be one of the standard ones.
            var context = _propertiesFactory.CreateContextInfo(story.GetContextInfo());
            var standard = StandardContextTypes.StandardContextData[story.GetContextInfo()];
            context.DisplayName = standard.Name;
            context.DisplayCode = standard.Code;
            context.DisplayColor = standard.Color;
            // Example: a standard name N and story id u1f3 give the description "N u1f3".
            context.Description = string.Format(CultureInfo.InvariantCulture, "{0} {1}", standard.Name, story.Id);
            context.Purpose = ContextPurpose.Location;
            var contexts = _propertiesFactory.CreateContextProperties();
            contexts.Contexts.Add(context);
            return contexts;
        }

        public override void VisitParagraphStyleRange(CParaStyleRange paragraphStyleRange)
        {
            // Paragraphs that are not translatable are skipped entirely, with no context change
            // for them.
            foreach (var paragraph in paragraphStyleRange.Paragraphs.Where(paragraph => paragraph.IsTranslatable))
            {
                OutputParagraph(paragraph);
            }
        }

        public override void StartOfResource(AResource resource)
        {
            _storiesDone++;
        }

        /// <summary>
        /// The stories take the progress from where reading the package left it (20) to its end.
        /// </summary>
        public override void EndOfResource(AResource resource)
        {
            // Example: with 4 stories, after the second the result is PercentStyles plus the span
            // times 2 divided by 4, which is halfway. Multiplying before dividing keeps integer
            // division from truncating to zero, Math.Max guards a zero count, and Math.Min keeps
            // the value within the byte range the parser expects.
            var percent = FrameworkImplConst.PercentStyles + (FrameworkImplConst.PercentDocumentCompleted - FrameworkImplConst.PercentStyles) * _storiesDone / Math.Max(_storyCount, 1);
            _progress?.Invoke((byte)Math.Min(percent, FrameworkImplConst.PercentDocumentCompleted));
        }

        #endregion

        #region paragraph content

        public override void VisitRawContent(CRawContent rawContent)
        {
            // Null text goes out as empty, and the symbol processor turns any special symbols in
            // it into placeholders. Appending null to _content adds nothing.
            _symbolProcessor.OutputTextWithPlaceholderSymbols(rawContent.Text ?? string.Empty);
            _content.Append(rawContent.Text);
        }

        public override void VisitSpecialTag(CSpecialTag specialTag)
        {
            // A special character becomes a placeholder that segments together with the
            // surrounding text. Its markup comes from its start tag content.
            _output.InlinePlaceholderTag(CEventsUtil.GetInlinePlaceholderTag(_propertiesFactory, specialTag.GetStartTagContent(), specialTag.GetDisplayText(),
                SegmentationType.IncludeWithText, null));
        }

        /// <summary>
        /// An item of a paragraph (an anchored frame, a table, a note, ...) is a placeholder with its own markup; an
        /// item of the story itself stays in the story's part.
        /// </summary>
        public override void VisitUnknownElement(CUnknownElement unknownElement)
        {
            // An element sitting directly in the story, outside any paragraph or character style
            // range, sends nothing here.
            if (!unknownElement.IsInParagraphStyleRange && !unknownElement.IsInCharacterStyleRange)
            {
                return;
            }
            // The display text is the element's name taken from its markup, for example Table from
            // a Table start tag. It falls back to the element's own display text when the markup
            // has no name.
            _output.InlinePlaceholderTag(CEventsUtil.GetInlinePlaceholderTag(_propertiesFactory, unknownElement.GetStartTagContent(),
                ElementName(unknownElement.TagContent) ?? unknownElement.GetDisplayText(), SegmentationType.Unknown, unknownElement.GetPropertiesAttributes()));
        }

        /// <summary>
        /// The paragraph in the context of its paragraph style: the runs formatted like its main character style range
        /// as they are, the runs of another range (those in a row formatted alike together) in a tag pair of that range.
        /// </summary>
        private void OutputParagraph(CParagraph paragraph)
        {
            // The context changes once per paragraph, before any of its runs, so every run and tag
            // in the paragraph inherits it.
            _output.ChangeContext(ParagraphContexts(paragraph));
            var baseRange = paragraph.BaseRange;
            var runs = paragraph.Runs;
            for (var index = 0; index < runs.Count; index++)
            {
                var range = runs[index].Range;
                // A run with no range, or one formatted like the paragraph's base range, goes out
                // without a tag pair.
                if (range == null || range.HasSameFormatting(baseRange))
                {
                    VisitItems(runs[index].Items);
                    continue;
                }
                var startTag = _propertiesFactory.CreateStartTagProperties(range.GetStartTagContent());
                startTag.DisplayText = range.GetDisplayText();
                // Only a plain range's tags may be hidden from the translator.
                startTag.CanHide = range.IsPlain;
                _output.InlineStartTag(startTag);
                VisitItems(runs[index].Items);
                // Following runs with the same formatting share one tag pair. Example: runs X, X,
                // base, X give a pair around the first two runs, the third run bare, and a
                // separate pair around the fourth.
                while (index + 1 < runs.Count && range.HasSameFormatting(runs[index + 1].Range))
                {
                    VisitItems(runs[++index].Items);
                }
                var endTag = _propertiesFactory.CreateEndTagProperties(range.GetEndTagContent());
                // The end tag copies the start tag's display text and hide flag so the two show as
                // a pair.
                endTag.DisplayText = startTag.DisplayText;
                endTag.CanHide = startTag.CanHide;
                _output.InlineEndTag(endTag);
            }
            // Marks the paragraph's end in the plain copy, even when every run was empty.
            _content.AppendLine();
        }

        private void VisitItems(IEnumerable<object> items)
        {
            foreach (var item in items)
            {
                (item as IVisitable)?.Accept(this);
            }
        }

        /// <summary>
        /// The paragraph's context: the context type its paragraph style is mapped to, else a paragraph; named after
        /// the style.
        /// </summary>
        private IContextProperties ParagraphContexts(CParagraph paragraph)
        {
            var styleName = paragraph.ParagraphStyleRange.StyleDisplayName;
            // A style with no mapping in the settings gets the generic paragraph context type.
            var contextType = _settings.ParagraphStyleMappings.GetContextType(styleName) ?? "garletor:paragraph";
            var context = _propertiesFactory.CreateContextInfo(contextType);
            // When the type is not a standard one, standard stays null, the code and color are
            // left unset, and the name falls back below.
            StandardContextTypes.ContextData standard;
            if (StandardContextTypes.StandardContextData.TryGetValue(contextType, out standard))
            {
                context.DisplayCode = standard.Code;
                context.DisplayColor = standard.Color;
            }
            // The style's display name wins. Without one, the standard name is used, and failing
            // that the context type itself.
            context.DisplayName = string.IsNullOrEmpty(styleName) ? standard?.Name ?? contextType : styleName;
            // The description is the applied style reference, or the display name when none is
            // applied.
            context.Description = paragraph.ParagraphStyleRange.AppliedStyle ?? context.DisplayName;
            context.Purpose = ContextPurpose.Information;
            // The metadata is always set, as an empty string when no style is applied.
            context.SetMetaData(IdmlConstants.ATTRIB_APPLIEDPARAGRAPHSTYLE, paragraph.ParagraphStyleRange.AppliedStyle ?? string.Empty);
            var contexts = _propertiesFactory.CreateContextProperties();
            contexts.Contexts.Add(context);
            return contexts;
        }

        #endregion

        #region the document's own texts

        public override void VisitIndexOption(IndexOption indexOption)
        {
            // A blank title is skipped, so it does not open the document element either.
            if (string.IsNullOrWhiteSpace(indexOption.IndexTitle))
            {
                return;
            }
            // The index title carries no type, so it goes out as a bare tag.
            OutputDocumentText(BuildDocument.IndexOptionTag, null, indexOption.GetContextInfo(), indexOption.IndexTitle);
        }

        public override void VisitFootnoteOption(FootnoteOption footnoteOption)
        {
            // Only footnote option items are visited, and a null list counts as empty.
            foreach (var item in (footnoteOption.Items ?? new ArrayList()).OfType<FootnoteOptionItem>())
            {
                item.Accept(this);
            }
        }

        public override void VisitFootnoteOptionItem(FootnoteOptionItem footnoteOptionItem)
        {
            if (string.IsNullOrEmpty(footnoteOptionItem.Content))
            {
                return;
            }
            // The item's type becomes the tag's type attribute and names its field context.
            OutputDocumentText(BuildDocument.FootnoteOptionTag, footnoteOptionItem.Type, footnoteOptionItem.GetContextInfo(), footnoteOptionItem.Content);
        }

        /// <summary>
        /// The items of the file information, in the order <see cref="FileInfoItems"/> gives, each in the context of
        /// its property.
        /// </summary>
        public override void VisitFileInfo(FileFormat.Datacontainers.FileInfo fileInfo)
        {
            // With no items, no file information tags are sent and the document element is not
            // opened by this visit.
            var items = FileInfoItems.Of(fileInfo).ToList();
            if (items.Count == 0)
            {
                return;
            }
            OpenDocument();
            Structure("<" + IdmlConstants.FILE_INFO_TAG + ">", IdmlConstants.FILE_INFO_TAG);
            foreach (var item in items)
            {
                item.Accept(this);
            }
            Structure("</" + IdmlConstants.FILE_INFO_TAG + ">", IdmlConstants.FILE_INFO_TAG);
        }

        public override void VisitFileInfoItem(FileInfoItem fileInfoItem)
        {
            // An item without its own type takes the type of its parent list item, so every entry
            // of a list shares the list's property.
            var property = fileInfoItem.Type ?? (fileInfoItem.Parent as FileInfoListItem)?.Type;
            // For may return no code for the property, and the context is then a field named after
            // the property.
            _output.ChangeContext(CustomContextProperties(FileInfoContextCodes.For(property), property));
            _symbolProcessor.OutputTextWithPlaceholderSymbols(fileInfoItem.Content);
            _content.AppendLine(fileInfoItem.Content);
        }

        private void OutputDocumentText(string tag, string type, string contextCode, string text)
        {
            OpenDocument();
            // Example: tag T with type x gives a start tag T carrying a type attribute with value
            // x, the attribute named by IdmlConstants.TYPE. Without a type the tag is just T.
            Structure(type == null ? "<" + tag + ">" : string.Format(CultureInfo.InvariantCulture, "<{0} {1}=\"{2}\">", tag, IdmlConstants.TYPE, type), tag);
            // The context name falls back to the tag when there is no type.
            _output.ChangeContext(CustomContextProperties(contextCode, type ?? tag));
            _symbolProcessor.OutputTextWithPlaceholderSymbols(text);
            _content.AppendLine(text);
            Structure("</" + tag + ">", tag);
        }

        private void OpenDocument()
        {
            // Guards against a second open tag when several document texts follow each other.
            if (!_documentOpen)
            {
                Structure(IdmlConstants.DOCUMENT_OPEN_TAG, IdmlConstants.DOCUMENT_TAG);
                _documentOpen = true;
            }
        }

        /// <summary>
        /// The context of one of the filter's own codes (<see cref="CustomContexts"/>); a code it does not know is a
        /// field named after <paramref name="name"/>.
        /// </summary>
        private IContextProperties CustomContextProperties(string contextCode, string name)
        {
            // A null code and a code CustomContexts does not know both end up as a generic field
            // with display code FLD, named and described by name.
            var data = contextCode == null ? null : CustomContexts.GetByCode(contextCode);
            var context = _propertiesFactory.CreateContextInfo(data != null ? contextCode : "garletor:field");
            context.DisplayName = data?.Name ?? name;
            context.DisplayCode = data?.Code ?? "FLD";
            context.Description = data?.Description ?? name;
            // The color is set only when the custom context defines one, and is left at its
            // default otherwise.
            if (data != null && !data.Color.IsEmpty)
            {
                context.DisplayColor = data.Color;
            }
            context.Purpose = ContextPurpose.Information;
            var contexts = _propertiesFactory.CreateContextProperties();
            contexts.Contexts.Add(context);
            return contexts;
        }

        #endregion

        private void Structure(string tagContent, string displayText)
        {
            // Every structure tag carries both its markup and its display text, but the writer
            // uses only the markup.
            _output.StructureTag(CEventsUtil.GetStartTagProperties(_propertiesFactory, tagContent, displayText));
        }

        private void VisitPageItems(IList items)
        {
            foreach (var item in items ?? new ArrayList())
            {
                (item as IVisitable)?.Accept(this);
            }
        }

        private void AddToStoryOrder(APageItemContainer pageItem)
        {
            // Null or empty parent ids are ignored, and the first occurrence of an id fixes its
            // place.
            if (!string.IsNullOrEmpty(pageItem.ParentStory) && !_storyOrder.Contains(pageItem.ParentStory))
            {
                _storyOrder.Add(pageItem.ParentStory);
            }
        }

        /// <summary>
        /// Reads the spread's page items; false where its part is missing.
        /// </summary>
        private bool ReadSpread(CDocument document, ASpread spread)
        {
            // Resolve may give null. A null or non-existent path returns false, and the spread is
            // then not visited at all.
            var path = PackagePath.Resolve(_extractedArchivePath, spread.Src);
            if (path == null || !File.Exists(path))
            {
                return false;
            }
            // A fresh processor is fetched from the factory for each spread and initialized with
            // that spread's part.
            var spreadProcessor = (CSpreadProcessor)Factory.GetInstanceByName("CSpreadProcessor");
            spreadProcessor.Initialize(Factory, document, _extractedArchivePath, spread.Src, spread);
            spreadProcessor.CollectPageItems(_settings);
            return true;
        }

        /// <summary>
        /// Reads the story's part; false where it is missing. The writer reads a story so too before it writes it.
        /// </summary>
        internal static bool ReadStory(IFilterFactory factory, string extractedArchivePath, SettingsCollection settings, CStory story)
        {
            // Path is assigned even when the part is missing, in which case it holds the
            // unresolved result.
            story.Path = PackagePath.Resolve(extractedArchivePath, story.Src);
            if (story.Path == null || !File.Exists(story.Path))
            {
                return false;
            }
            var storyProcessor = (CStoryProcessor)factory.GetInstanceByName("CStoryProcessor");
            // The extractor rule type reads the part for extraction, and the writer calls this
            // same method before it writes a story.
            storyProcessor.Initialize(factory, story, null, RuleFileType.EXTRACTOR, settings);
            storyProcessor.ProcessStory();
            return true;
        }

        /// <summary>
        /// Examples: a Table start tag with attributes gives Table, and a self-closing Br tag gives
        /// Br. An unterminated name such as a Table start with no delimiter gives -1, so the result
        /// is null. Empty brackets give an end of 1, which also yields null.
        /// </summary>
        private static string ElementName(string markup)
        {
            if (string.IsNullOrEmpty(markup) || markup[0] != '<')
            {
                return null;
            }
            var end = markup.IndexOfAny(new[] { ' ', '>', '/', '\t', '\r', '\n' }, 1);
            return end > 1 ? markup.Substring(1, end - 1) : null;
        }
    }
}
