using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.FileProcessingCore.Sniffer;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.Feeder;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;
using Garletor.FileTypeSupport.Filters.Odf.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser
{
    /// <summary>
    /// Reads the bodies of an OpenDocument package: the document properties the settings choose
    /// (the meta part, through MetaHandler), the headers and footers of the master pages the
    /// document uses (the styles part's master styles, through MasterPageStylesHandler; the master
    /// pages no page takes stay in the structure as one piece), the body of the content part and
    /// then the bodies of the embedded objects of a standard kind (through EmbeddedContentHandler).
    /// Each text paragraph and heading becomes translatable content between two structure tags, its
    /// spans inline tag pairs with the formatting of their styles, and what stands between
    /// paragraphs structure as it is written, so the writer can put each body back together; the
    /// first structure tag of a body names its part ("filePath"). A comment (an annotation) in a
    /// paragraph stands in the structure with its author and date, its paragraphs translatable as
    /// their own. Indexes go through IndexesHandler: the index title is translated, the generated
    /// entries after it stay in the structure, the index marks of the text are inline tags that
    /// keep their mark (metadata "full"). The labels, current values and help texts of form
    /// controls (FormHandler's sub-segments) are translatable, each as its own paragraph. Text in a
    /// span of a non-translatable style is locked (Inline) or left in the structure (Structure).
    /// </summary>
    internal class OdfParser : AbstractNativeFileParser, INativeContentCycleAware, ISettingsAware
    {
        private static readonly Tags[] IndexStartTags =
        {
            Tags.TextTableOfContentStart, Tags.TextAlphabeticalIndexStart, Tags.TextIllustrationIndexStart, Tags.TextTableIndexStart,
            Tags.TextUserIndexStart, Tags.TextObjectIndexStart, Tags.TextBibliographyStart
        };

        private static readonly Tags[] IndexEndTags =
        {
            Tags.TextTableOfContentEnd, Tags.TextAlphabeticalIndexEnd, Tags.TextIllustrationIndexEnd, Tags.TextTableIndexEnd,
            Tags.TextUserIndexEnd, Tags.TextObjectIndexEnd, Tags.TextBibliographyEnd
        };

        private readonly OdfSettings settings = new OdfSettings();
        private readonly UserSettingsNonTranslatableStyles nonTranslatableStyles = new UserSettingsNonTranslatableStyles();
        private int nonTranslatableDepth;
        private TagProperty nonTranslatableAs;
        private string inputFilePath;
        private ArchiveManager archive;
        private StylesManager stylesManager;
        private readonly StringBuilder skeleton = new StringBuilder();
        private string skeletonFilePath;
        private ParsingBuffer buffer;
        private FormHandler formHandler;
        private IndexesHandler indexesHandler;
        private MasterPageStylesHandler masterPageStylesHandler;
        private bool isInMasterStyles;
        private int indexDepth;
        private readonly Queue<OdfPart> indexTitleTexts = new Queue<OdfPart>();
        private OdfPart indexBodyPlaceholder;
        private readonly StringBuilder indexBody = new StringBuilder();
        private readonly List<KeyValuePair<string, string>> embeddedObjects = new List<KeyValuePair<string, string>>();
        private readonly Stack<bool> annotations = new Stack<bool>();
        private readonly Stack<int> paragraphBases = new Stack<int>();
        private int paragraphBase;

        public void SetFileProperties(IFileProperties properties)
        {
            inputFilePath = properties.FileConversionProperties.InputFilePath;
        }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            nonTranslatableStyles.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void StartOfInput()
        {
        }

        public void EndOfInput()
        {
        }

        protected override void BeforeParsing()
        {
            archive = new ArchiveManager(inputFilePath);
            stylesManager = new StylesManager(OdfSniffer.GetOdfType(inputFilePath));
            stylesManager.ReadManifest(archive.GetManifestInfo());
            stylesManager.ReadStyles(archive.GetSubFileInfo(OdfSubFiles.Styles));
            stylesManager.ReadStyles(archive.GetSubFileInfo(OdfSubFiles.Content));
            buffer = new ParsingBuffer(stylesManager, archive.GetSubFileInfo(OdfSubFiles.Content));
            formHandler = new FormHandler(PropertiesFactory);
            indexesHandler = new IndexesHandler(PropertiesFactory);
            masterPageStylesHandler = new MasterPageStylesHandler();
        }

        protected override bool DuringParsing()
        {
            var meta = archive.GetSubFileInfo(OdfSubFiles.Meta);
            if (settings.DocumentPropertiesExtractMode != DocumentPropertiesExtractMode.DoNotExtract && File.Exists(meta.FilePath))
            {
                ParseMeta(meta);
            }
            // The master pages of a presentation are its master slides, not headers and footers.
            if (stylesManager.DocumentType != OdfType.Odp)
            {
                isInMasterStyles = true;
                ParseBody(archive.GetSubFileInfo(OdfSubFiles.Styles), Tags.OfficeMasterStylesStart, Tags.OfficeMasterStylesEnd, string.Empty);
                isInMasterStyles = false;
            }
            ParseBody(archive.GetSubFileInfo(OdfSubFiles.Content), Tags.BodyStart, Tags.BodyEnd, string.Empty);
            // Objects found in an object's body are added to the list while it is read.
            for (int i = 0; i < embeddedObjects.Count; i++)
            {
                ParseEmbeddedObject(embeddedObjects[i].Key, embeddedObjects[i].Value);
            }
            return false;
        }

        protected override void AfterParsing()
        {
            archive?.Dispose();
            archive = null;
        }

        protected override void Dispose(bool disposing)
        {
            archive?.Dispose();
            archive = null;
        }

        /// <summary>
        /// The meta element, from its start tag to its end tag, through MetaHandler: the properties
        /// it leaves as text are offered for translation, the rest stays in the structure.
        /// </summary>
        private void ParseMeta(OdfSubFileInfo meta)
        {
            var parts = new List<OdfPart>();
            var metaHandler = new MetaHandler(parts, settings);
            using (var feeder = new StreamFeeder(meta.FilePath))
            {
                var parser = new TagParser(feeder, meta) { IgnoreSpace = false };
                while (parser.Next())
                {
                    if (parser.TagID != Tags.MetaStart && !metaHandler.IsNeedsDelay)
                    {
                        continue;
                    }
                    parts.Add(new OdfPart(parser));
                    metaHandler.Handle();
                    if (!metaHandler.IsNeedsDelay)
                    {
                        break;
                    }
                }
            }
            FlushSkeleton();
            skeletonFilePath = RelativePath(meta.FilePath);
            foreach (var part in parts)
            {
                if (part.Type == TagType.Text)
                {
                    FlushSkeleton();
                    Output.Text(PropertiesFactory.CreateTextProperties(StringHelper.TextToXmlTags(part.Tag.Text)));
                }
                else
                {
                    skeleton.Append(part.FullData ?? part.Tag.Text);
                }
            }
            FlushSkeleton();
        }

        /// <summary>
        /// One embedded object, its body read with a style manager of its own between the start
        /// and end parts of EmbeddedContentHandler; an object with nothing to translate, or of a
        /// kind that is not a document, a sheet, a presentation or a chart, is left as it is.
        /// </summary>
        private void ParseEmbeddedObject(string href, string rootPath)
        {
            var handler = new EmbeddedContentHandler(buffer, stylesManager, href, rootPath);
            var content = new OdfSubFileInfo(OdfSubFiles.Content, Path.Combine(archive.RootPath, handler.FilePath, "content.xml"));
            if (!handler.IsStandardContentType || !File.Exists(content.FilePath))
            {
                return;
            }
            handler.StyleManager.ReadStyles(new OdfSubFileInfo(OdfSubFiles.Styles, Path.Combine(archive.RootPath, handler.FilePath, "styles.xml")));
            handler.StyleManager.ReadStyles(content);
            int start = buffer.Count;
            handler.PrepareToExtraction();
            buffer.SubFileInfo = content;
            ParseBody(content, Tags.BodyStart, Tags.BodyEnd, handler.FilePath);
            handler.ConfirmExtraction();
            if (buffer.Count <= start || buffer[start].Tag.TagID != Tags.EmbeddedFileStart)
            {
                // The handler took its start part out again: nothing in the object is translatable.
                buffer.RemoveRange(start, buffer.Count - start);
            }
            FlushBuffer();
            FlushSkeleton();
        }

        /// <summary>
        /// The body of one part, from its start tag to its end tag; objects in it are read after it
        /// (rootPath is the folder of the object it belongs to, empty in the document itself).
        /// </summary>
        private void ParseBody(OdfSubFileInfo subFile, Tags startTag, Tags endTag, string rootPath)
        {
            if (!File.Exists(subFile.FilePath))
            {
                return;
            }
            using (var feeder = new StreamFeeder(subFile.FilePath))
            {
                var parser = new TagParser(feeder, subFile) { IgnoreSpace = false };
                parser.SetStyleManager(buffer.StyleManager);
                paragraphBase = 0;
                paragraphBases.Clear();
                annotations.Clear();
                bool inBody = false;
                while (parser.Next())
                {
                    if (!inBody)
                    {
                        // An empty body has nothing to translate.
                        if (parser.TagID != startTag || StringHelper.IsClosedTag(parser.ParsedText))
                        {
                            continue;
                        }
                        inBody = true;
                    }
                    var part = CreatePart(parser);
                    Handle(part, rootPath);
                    if (parser.TagID == endTag)
                    {
                        // An object's body is handed on with the end part of its handler.
                        if (buffer.LevelOfEmbeddedContent == 0)
                        {
                            FlushBuffer();
                            FlushSkeleton();
                        }
                        break;
                    }
                    OnProgress(parser.Progress());
                }
            }
        }

        /// <summary>
        /// The part of the parser's current item; it is in a text paragraph when it stands inside
        /// one that is not the paragraph's own start or end tag. The paragraphs of a comment in a
        /// paragraph are paragraphs of their own, and the comment's own tags stand outside them.
        /// </summary>
        private OdfPart CreatePart(TagParser parser)
        {
            var part = new OdfPart(parser) { IsNeedStoring = true };
            bool isAnnotationStart = parser.TagID == Tags.NoteStart || parser.TagID == Tags.OfficeoooAnnotationStart;
            bool isAnnotationEnd = parser.TagID == Tags.NoteEnd || parser.TagID == Tags.OfficeoooAnnotationEnd;
            if (isAnnotationStart && !StringHelper.IsClosedTag(parser.ParsedText))
            {
                bool inParagraph = parser.ParagraphDepth > paragraphBase;
                annotations.Push(inParagraph);
                if (inParagraph)
                {
                    paragraphBases.Push(paragraphBase);
                    paragraphBase = parser.ParagraphDepth;
                }
                part.IsInTextParagraph = false;
                return part;
            }
            if (isAnnotationEnd && annotations.Count > 0)
            {
                if (annotations.Pop())
                {
                    paragraphBase = paragraphBases.Pop();
                }
                part.IsInTextParagraph = false;
                return part;
            }
            bool isStart = parser.TagID == Tags.ParagraphStart || parser.TagID == Tags.HeadingStart;
            bool isEnd = parser.TagID == Tags.ParagraphEnd || parser.TagID == Tags.HeadingEnd;
            // After the parser has counted it, an outermost start tag leaves the depth one above
            // the base and an outermost end tag at the base.
            bool isOutermost = isStart ? parser.ParagraphDepth == paragraphBase + 1 : isEnd && parser.ParagraphDepth == paragraphBase;
            part.IsInTextParagraph = parser.ParagraphDepth > paragraphBase && !isOutermost;
            return part;
        }

        /// <summary>
        /// Passes the part through the handlers of its feature into the buffer, which is handed on
        /// whenever no handler waits for later parts.
        /// </summary>
        private void Handle(OdfPart part, string rootPath)
        {
            if (isInMasterStyles)
            {
                // The unused master pages are gathered into the part of their end tag.
                masterPageStylesHandler.Handle(part, stylesManager.UsedMasterPages);
                if (masterPageStylesHandler.IsInRedundantStyle)
                {
                    return;
                }
            }
            if (part.Tag.TagID == Tags.DrawObject)
            {
                string href = StringHelper.AttributeValue(part.Tag.Text, "xlink:href");
                if (href != null && href.StartsWith("./", StringComparison.Ordinal))
                {
                    embeddedObjects.Add(new KeyValuePair<string, string>(href, rootPath));
                }
            }
            formHandler.ProcessFormElement(part);
            if (IndexStartTags.Contains(part.Tag.TagID) && !StringHelper.IsClosedTag(part.Tag.Text))
            {
                indexDepth++;
            }
            bool isIndexEnd = IndexEndTags.Contains(part.Tag.TagID);
            if (indexDepth > 0 && !HandleIndexPart(part))
            {
                if (isIndexEnd)
                {
                    indexDepth--;
                }
                return;
            }
            if (isIndexEnd && indexDepth > 0)
            {
                indexDepth--;
            }
            bool isTranslatableText = part.Type == TagType.Text && part.IsInTextParagraph && part.Tag.Text.Trim().Length > 0;
            buffer.Add(part, isTranslatableText);
            if (part.IsInTextParagraph)
            {
                indexesHandler.HandleEntries(buffer, buffer.Count - 1);
            }
            if (!indexesHandler.IsNeedsDelay && buffer.LevelOfEmbeddedContent == 0)
            {
                FlushBuffer();
            }
        }

        /// <summary>
        /// A part of an index through IndexesHandler; false when the handler has taken it into
        /// another part or left it out. The title's texts are kept for the title's template, and
        /// what the handler leaves out of the index body is kept for the structure in the place of
        /// its placeholder.
        /// </summary>
        private bool HandleIndexPart(OdfPart part)
        {
            string original = part.Tag.Text;
            var last = buffer.Count > 0 ? buffer[buffer.Count - 1] : null;
            int lastLength = last?.Tag.Text.Length ?? 0;
            bool keep = indexesHandler.HandleTOC(part, buffer);
            if (part.Type == TagType.Text && part.Tag.Text == "{0}" && original != "{0}")
            {
                part.CustomObject = original;
                indexTitleTexts.Enqueue(part);
            }
            else if (keep && part.IsNeedStoring && part.Tag.TagID == Tags.Unknown && part.Tag.Text != original && part.FullData == null)
            {
                indexBodyPlaceholder = part;
                indexBody.Clear().Append(original);
            }
            else if (!keep && indexBodyPlaceholder != null && !ReferenceEquals(last, part) && (last == null || last.Tag.Text.Length == lastLength))
            {
                indexBody.Append(original);
            }
            return keep && part.IsNeedStoring && !buffer.Contains(part);
        }

        /// <summary>
        /// Hands on the parts in the buffer.
        /// </summary>
        private void FlushBuffer()
        {
            foreach (var part in buffer)
            {
                Emit(part);
            }
            buffer.Clear();
        }

        private void Emit(OdfPart part)
        {
            if (part.IsInTextParagraph)
            {
                EmitInParagraph(part);
                return;
            }
            var tagId = part.Tag.TagID;
            if (TagDirectory.IsContentBodyStartTag(tagId))
            {
                // The structure tag that opens a body names the part it belongs to.
                FlushSkeleton();
                skeletonFilePath = RelativePath(part.SubFileInfo.FilePath);
                skeleton.Append(part.Tag.Text);
            }
            else if (tagId == Tags.EmbeddedFileStart || tagId == Tags.EmbeddedFileEnd)
            {
                FlushSkeleton();
                var tag = PropertiesFactory.CreateStructureTagProperties(part.Tag.Text);
                part.CopyMetadataToContainer(tag);
                Output.StructureTag(tag);
            }
            else if (tagId == Tags.TextIndexTitleStart && part.FullData != null)
            {
                EmitIndexTitle(part.FullData);
            }
            else if (ReferenceEquals(part, indexBodyPlaceholder))
            {
                FlushSkeleton();
                var tag = PropertiesFactory.CreateStructureTagProperties(indexBody.ToString());
                tag.DisplayText = part.Tag.Text;
                Output.StructureTag(tag);
                indexBodyPlaceholder = null;
            }
            else if (part.SubSegmentProperties != null && part.SubSegmentProperties.Count > 0)
            {
                EmitWithSubSegments(part.Tag.Text, part.SubSegmentProperties);
            }
            else
            {
                skeleton.Append(part.FullData ?? part.Tag.Text);
            }
        }

        /// <summary>
        /// The index title's template, each "{0}" taking the text it stood for: translatable where
        /// it stood in a paragraph, else in the structure.
        /// </summary>
        private void EmitIndexTitle(string template)
        {
            string[] pieces = template.Split(new[] { "{0}" }, StringSplitOptions.None);
            for (int i = 0; i < pieces.Length; i++)
            {
                skeleton.Append(pieces[i]);
                if (i == pieces.Length - 1 || indexTitleTexts.Count == 0)
                {
                    continue;
                }
                var text = indexTitleTexts.Dequeue();
                string original = (string)text.CustomObject;
                if (text.IsInTextParagraph && original.Trim().Length > 0)
                {
                    FlushSkeleton();
                    Output.Text(PropertiesFactory.CreateTextProperties(StringHelper.TextToXmlTags(original)));
                }
                else
                {
                    skeleton.Append(original);
                }
            }
        }

        /// <summary>
        /// A tag outside the paragraphs whose sub-segments (attribute values) are translatable: each
        /// value is a paragraph of its own between the pieces of the tag.
        /// </summary>
        private void EmitWithSubSegments(string tagText, IEnumerable<ISubSegmentProperties> subSegments)
        {
            int position = 0;
            foreach (var subSegment in subSegments.OrderBy(s => s.StartOffset))
            {
                string value = tagText.Substring(subSegment.StartOffset, subSegment.Length);
                if (subSegment.StartOffset < position || value.Trim().Length == 0)
                {
                    continue;
                }
                skeleton.Append(tagText, position, subSegment.StartOffset - position);
                FlushSkeleton();
                Output.Text(PropertiesFactory.CreateTextProperties(StringHelper.TextToXmlTags(value)));
                position = subSegment.StartOffset + subSegment.Length;
            }
            skeleton.Append(tagText, position, tagText.Length - position);
        }

        private void EmitInParagraph(OdfPart part)
        {
            string text = part.Tag.Text;
            bool isTag = part.Type != TagType.Text;
            bool isEndTag = isTag && text.StartsWith("</", StringComparison.Ordinal);
            // An index mark the handler could not pair, and any other tag that keeps its original
            // in "full" without being one of a pair, stands alone.
            bool isPlaceholder = isTag && (StringHelper.IsClosedTag(text) || (part.FullData != null && part.Tag.Name != "ie"));
            // A span of a non-translatable style, counted to its own end tag, is locked or kept in the structure.
            bool wasNonTranslatable = nonTranslatableDepth > 0;
            if (isTag && (wasNonTranslatable || IsNonTranslatableStyle(text)))
            {
                nonTranslatableDepth += isEndTag ? -1 : isPlaceholder ? 0 : 1;
            }
            if (nonTranslatableAs == TagProperty.Structure && (wasNonTranslatable || nonTranslatableDepth > 0))
            {
                skeleton.Append(part.FullData ?? text);
                return;
            }
            FlushSkeleton();
            if (!isTag)
            {
                Output.Text(PropertiesFactory.CreateTextProperties(StringHelper.TextToXmlTags(text)));
                return;
            }
            if (isPlaceholder)
            {
                var placeholder = PropertiesFactory.CreatePlaceholderTagProperties(text);
                placeholder.DisplayText = DisplayName(part.Tag.Name);
                switch (part.Tag.TagID)
                {
                    case Tags.MultiplySpaces:
                        placeholder.TextEquivalent = new string(' ', int.Parse(StringHelper.AttributeValue(text, "text:c", "1")));
                        break;
                    case Tags.Tab:
                        placeholder.TextEquivalent = "\t";
                        break;
                    case Tags.LineBreak:
                        placeholder.TextEquivalent = "\n";
                        placeholder.IsSoftBreak = true;
                        break;
                }
                AddTagData(part, placeholder);
                Output.InlinePlaceholderTag(placeholder);
                return;
            }
            if (isEndTag)
            {
                var endTag = PropertiesFactory.CreateEndTagProperties(text);
                endTag.DisplayText = DisplayName(part.Tag.Name);
                part.CopyMetadataToContainer(endTag);
                if (wasNonTranslatable && nonTranslatableDepth == 0)
                {
                    Output.LockedContentEnd();
                }
                Output.InlineEndTag(endTag);
                return;
            }
            var startTag = PropertiesFactory.CreateStartTagProperties(text);
            startTag.DisplayText = DisplayName(part.Tag.Name);
            startTag.Formatting = buffer.StyleManager.GetFormatting(StringHelper.AttributeValue(text, "text:style-name"));
            startTag.CanHide = part.Tag.TagID == Tags.TextSpanStart;
            AddTagData(part, startTag);
            Output.InlineStartTag(startTag);
            if (!wasNonTranslatable && nonTranslatableDepth > 0)
            {
                Output.LockedContentStart(PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual));
            }
        }

        /// <summary>
        /// What a handler keeps on the part (the original of an index mark, its keys to translate)
        /// goes with the tag.
        /// </summary>
        private static void AddTagData(OdfPart part, IAbstractTagProperties tag)
        {
            part.CopyMetadataToContainer(tag);
            if (part.SubSegmentProperties != null)
            {
                foreach (var subSegment in part.SubSegmentProperties)
                {
                    tag.AddSubSegment(subSegment);
                }
            }
        }

        private bool IsNonTranslatableStyle(string tag)
        {
            string styleName = StringHelper.AttributeValue(tag, "text:style-name");
            var rule = nonTranslatableStyles.NonTranslatableStyleMappingRules.FirstOrDefault(r => r.StyleName == styleName);
            if (rule != null)
            {
                nonTranslatableAs = rule.TagProperty;
            }
            return rule != null;
        }

        /// <summary>
        /// "Object 1/content.xml" for a part of the unpacked package.
        /// </summary>
        private string RelativePath(string filePath)
        {
            return filePath.Substring(archive.RootPath.Length).TrimStart(Path.DirectorySeparatorChar, '/').Replace(Path.DirectorySeparatorChar, '/');
        }

        private void FlushSkeleton()
        {
            if (skeleton.Length == 0)
            {
                return;
            }
            var tag = PropertiesFactory.CreateStructureTagProperties(skeleton.ToString());
            if (skeletonFilePath != null)
            {
                tag.SetMetaData("filePath", skeletonFilePath);
                skeletonFilePath = null;
            }
            Output.StructureTag(tag);
            skeleton.Clear();
        }

        /// <summary>
        /// "span" for "&lt;text:span", "a" for "&lt;/text:a&gt;".
        /// </summary>
        private static string DisplayName(string tagName)
        {
            string name = tagName.TrimStart('<', '/').TrimEnd('>');
            int colon = name.IndexOf(':');
            return colon >= 0 ? name.Substring(colon + 1) : name;
        }
    }
}
