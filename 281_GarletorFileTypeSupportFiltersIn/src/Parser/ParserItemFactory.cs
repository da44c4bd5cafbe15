/*
 * Builds a tree of complex objects (spreads, frames, shapes, stories, tables, notes and similar)
 * from a flat list of story XML parts. SetStoryParts must be called first, because every index
 * refers into that list. CreateComplexObject walks from a start tag to its matching end tag. It
 * recurses for nested object tags, records where open text-style ranges start, and copies every
 * other element verbatim into a header or a footer string. It then feeds those ranges through a
 * single ParagraphParser to build paragraphs. Counters kept on the instance give objects running
 * ids and give notes, footnotes and hidden text their numbers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;

using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Objects;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Complex;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Complex.StoryParents;
using Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser
{
    internal class ParserItemFactory
    {
        private readonly IInxParser parser;
        /// <summary>
        /// Maps each object start tag to the method that creates it; NeedsNewObject also uses its
        /// keys to decide which tags inside an object start a nested child object.
        /// </summary>
        private readonly IDictionary<TagsEnum, ComplexObjectCreator> objectCreators;
        /// <summary>
        /// Running count across all CreateComplexObject calls on this instance, so the first object
        /// gets id "1" and ids keep growing across calls to SetStoryParts.
        /// </summary>
        private int totalObjectCount;
        /// <summary>
        /// Separate running numbers for notes, footnotes and hidden text, pre-incremented so the
        /// first of each kind is numbered 1.
        /// </summary>
        private int totalNoteCount;
        private int totalFootnoteCount;
        private int totalHiddenTextCount;
        private IList<XmlPart> storyParts;

        internal ParserItemFactory(IInxParser parser)
        {
            this.parser = parser;
            // Several tags share a creator: both spread tags make a Spread, and the polygon,
            // rectangle, oval and line tags all make a Shape.
            objectCreators = new Dictionary<TagsEnum, ComplexObjectCreator>
                                 {
                                     { TagsEnum.MasterSpreadStart, CreateSpread },
                                     { TagsEnum.SpreadStart, CreateSpread },
                                     { TagsEnum.GroupStart, CreateGroup },
                                     { TagsEnum.TextFrameStart, CreateTextFrame },
                                     { TagsEnum.TextOnPath, CreateTextOnPath },
                                     { TagsEnum.ButtonStart, CreateButton },
                                     { TagsEnum.ButtonStateStart, CreateButtonState },
                                     { TagsEnum.ButtonHyperlinkStart, CreateButtonHyperlink },
                                     { TagsEnum.PolygonStart, CreateShape },
                                     { TagsEnum.RectangleStart, CreateShape },
                                     { TagsEnum.OvalStart, CreateShape },
                                     { TagsEnum.LineStart, CreateShape },
                                     { TagsEnum.StoryStart, CreateStory },
                                     { TagsEnum.NoteStart, CreateNote },
                                     { TagsEnum.FootnoteStart, CreateFootnote },
                                     { TagsEnum.ChangeStart, CreateChange },
                                     { TagsEnum.TableStart, CreateTable },
                                     { TagsEnum.CellStart, CreateCell },
                                     { TagsEnum.HiddenTextStart, CreateHiddenText },
                                     { TagsEnum.TextVariableC3, CreateTextVariableC3 }
                                 };
        }

        /// <summary>
        /// Only the list is replaced; the counters are not reset.
        /// </summary>
        internal void SetStoryParts(IList<XmlPart> storyParts)
        {
            this.storyParts = storyParts;
        }

        /// <summary>
        /// currentIndex must point at a start tag that is a key of objectCreators; on return it
        /// points at the last part consumed, which is the matching end tag when the contents were
        /// scanned.
        /// </summary>
        internal IComplexObject CreateComplexObject(ref int currentIndex)
        {
            // Positions of open TextStyleRange start tags that sit directly inside this object;
            // nested objects keep their own.
            IList<int> txsrStartIndices = new List<int>();
            StringBuilder objectHeader = new StringBuilder(storyParts[currentIndex].Tag.Text);
            StringBuilder footer = new StringBuilder();
            TagsEnum startTagId = storyParts[currentIndex].Tag.TagID;
            var newObject = Common.Helper.TryGetValue(objectCreators, startTagId)(storyParts[currentIndex]);

            // The STof attribute is copied from the start tag before the contents are scanned.
            newObject.STof = StringHelper.AttributeValue(storyParts[currentIndex].Tag.Text, "STof", true);
            // The parent takes its id before any child is created, so in a spread holding one
            // frame the spread is "1" and the frame is "2" (on a fresh factory).
            newObject.Id = (++totalObjectCount).ToString(CultureInfo.InvariantCulture);
            // Contents are scanned when the start tag is not self-closed, or when it is a
            // hidden-text start even if self-closed.
            if (!StringHelper.IsClosedTag(storyParts[currentIndex].Tag.Text) || HiddenTextManager.IsHiddenTextStart(storyParts[currentIndex].Tag.Text))
            {
                TagsEnum matchTag = TagParser.TagDirectory.GetMatchTag(startTagId);

                // A start tag with no registered end tag cannot be scanned, so it raises an
                // exception instead.
                if (matchTag == TagsEnum.None)
                {
                    throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture,
                        "End tag should be specified for {0}.",
                        startTagId));
                }

                TagsEnum tag;

                // The pre-increment steps past the start tag. A nested object of the same kind
                // does not end this loop early, because its recursive call consumes its own end
                // tag.
                while ((tag = storyParts[++currentIndex].Tag.TagID) != matchTag)
                {
                    // Self-closed ranges are skipped. For an open range only its start index is
                    // recorded, and currentIndex jumps to its end tag, so its contents are handled
                    // later by CreateParagraphs.
                    if (NeedsNewTxsr(newObject, tag))
                    {
                        if (!StringHelper.IsClosedTag(storyParts[currentIndex].Tag.Text))
                        {
                            txsrStartIndices.Add(currentIndex);
                            currentIndex = GetTxsrEndIndex(currentIndex);
                        }
                    }
                    else if (NeedsNewObject(newObject, tag))
                    {
                        // The recursive call leaves currentIndex on the child's end tag, so the
                        // loop continues after the child.
                        var child = CreateComplexObject(ref currentIndex);

                        newObject.AddObject(child);
                    }
                    else if (txsrStartIndices.Count == 0 && newObject.ComplexObjects.Count == 0)
                    {
                        AppendUnknownObject(objectHeader, ref currentIndex);
                    }
                    else
                    {
                        AppendUnknownObject(footer, ref currentIndex);
                    }
                }
            }

            newObject.Header = objectHeader.ToString();
            newObject.Paragraphs.AddRange(CreateParagraphs(txsrStartIndices));
            // The footer metadata entry is set only when something was collected.
            if (footer.Length != 0)
            {
                newObject.SetMetaData("footer", footer.ToString());
            }

            return newObject;
        }

        private static bool NeedsNewTxsr(IComplexObject currentObject, TagsEnum currentTag)
        {
            return currentTag == TagsEnum.TextStyleRangeStart;
        }

        private bool NeedsNewObject(IComplexObject currentObject, TagsEnum currentTag)
        {
            return objectCreators.ContainsKey(currentTag);
        }

        /// <summary>
        /// Searches from the range start for the first TextStyleRangeEnd part; ranges are not
        /// nested inside each other here.
        /// </summary>
        private int GetTxsrEndIndex(int txsrStartIndex)
        {
            return storyParts.FirstIndexOf(e => e.Tag.TagID == TagsEnum.TextStyleRangeEnd, txsrStartIndex, -1);
        }

        /// <summary>
        /// Appends the current part. For an open element (not text, CDATA, an instruction or a
        /// self-closed tag) it recursively appends each child up to the first end tag at this
        /// level, then appends that end tag. currentIndex is left on the last part appended.
        /// </summary>
        private void AppendUnknownObject(StringBuilder sb, ref int currentIndex)
        {
            sb.Append(storyParts[currentIndex].Tag.Text);
            if (storyParts[currentIndex].Type != TagType.Text &&
                storyParts[currentIndex].Tag.TagID != TagsEnum.CDATA &&
                !StringHelper.IsInstruction(storyParts[currentIndex].Tag.Text) &&
                !StringHelper.IsClosedTag(storyParts[currentIndex].Tag.Text))
            {
                while (!StringHelper.IsEndTag(storyParts[++currentIndex].Tag.Text))
                {
                    AppendUnknownObject(sb, ref currentIndex);
                }

                sb.Append(storyParts[currentIndex].Tag.Text);
            }
        }

        /// <summary>
        /// One ParagraphParser serves all ranges, so paragraph state carries across range
        /// boundaries. A paragraph is emitted whenever the parser reports the paragraph closed with
        /// parts collected. Any parts left after the last range become a final paragraph.
        /// </summary>
        private IList<IParagraph> CreateParagraphs(IList<int> txsrStartIndices)
        {
            IList<IParagraph> result = new List<IParagraph>();
            ParagraphParser parser = new ParagraphParser(this.parser.StyleManager, this.parser.Settings);

            for (int i = 0; i < txsrStartIndices.Count; i++)
            {
                int j = txsrStartIndices[i];

                while (j < storyParts.Count)
                {
                    if (storyParts[j].Tag.TagID == TagsEnum.TextStyleRangeEnd)
                    {
                        // Merge candidate: the next recorded range starts right after this end tag
                        // and has exactly the same start tag text as the current range.
                        if (i < txsrStartIndices.Count - 1 &&
                            txsrStartIndices[i + 1] == j + 1 &&
                            storyParts[j + 1].Tag.Text == storyParts[txsrStartIndices[i]].Tag.Text)
                        {
                            // Both values are the part two positions after a range start tag: j+1
                            // is the next range's start tag, so j+3 lies two past it, matching
                            // txsrStartIndices[i] + 2 for the current range.
                            var startTag = storyParts[j + 3].Tag;
                            var tag = storyParts[txsrStartIndices[i] + 2];
                            // Both parts must begin with "c_". The next one must not have a
                            // paragraph delimiter as its third character, and the current one must
                            // not end with one.
                            bool txsrEquals = startTag.Text.StartsWith("c_", StringComparison.Ordinal) &&
                                tag.Tag.Text.StartsWith("c_", StringComparison.Ordinal) &&
                                (startTag.Text.Length < 3 || !FormattingRoutines.ParagraphDelim.Contains(startTag.Text[2].ToString())) &&
                                !FormattingRoutines.ParagraphDelim.Contains(storyParts[txsrStartIndices[i] + 2].Tag.Text.Last().ToString());

                            // put into 1 mother txsr if adjacent txsrs are equal
                            if ((tag.Tag.Text == string.Empty &&
                                tag.Type == TagType.Text) || txsrEquals)
                            {
                                // Merging moves to the next range and resumes one part past its
                                // start tag. The current end tag and the next start tag are never
                                // fed to the parser, so both ranges parse as one.
                                i++;
                                j = txsrStartIndices[i] + 1;
                                // When the next range's part has no tag id,
                                // StringHelper.RemovePrefix is applied to its text before it is
                                // parsed.
                                if (startTag.TagID == TagsEnum.None)
                                {
                                    startTag.Text = StringHelper.RemovePrefix(startTag.Text);
                                }

                                continue;
                            }
                        }

                        // The end tag is parsed too, and then this range is finished.
                        parser.ParsePart(storyParts[j]);
                        break;
                    }

                    parser.ParsePart(storyParts[j]);
                    j++;
                }

                if (parser.IsParagraphClosed && parser.ParagraphParts.Count > 0)
                {
                    result.Add(CreateParagraph(parser));
                    // The parts list was handed to the paragraph, so a new list is assigned;
                    // clearing the old one would empty that paragraph.
                    parser.ParagraphParts = new List<IParagraphPart>();
                }
            }

            if (parser.ParagraphParts != null && parser.ParagraphParts.Count > 0)
            {
                result.Add(CreateParagraph(parser));
            }

            return result;
        }

        /// <summary>
        /// Copies the parser's current paragraph state into a new Paragraph, including its parts
        /// list by reference.
        /// </summary>
        private IParagraph CreateParagraph(ParagraphParser parser)
        {
            IParagraph result = new Paragraph();

            result.Formatting = parser.ParagraphFormatting;
            result.ParagraphParts = parser.ParagraphParts;
            result.IsListItem = parser.IsParagraphListItem;

            // Style names go into metadata; the override entry is added only when overrides exist.
            result.SetMetaData("paragraphStyle", parser.ParagraphStyle);
            result.SetMetaData("defCharStyle", parser.DefaultCharStyle);
            if (parser.ParagraphOverrides != null)
            {
                result.SetMetaData("overrideParagraphStyle", parser.ParagraphOverrides);
            }

            return result;
        }

        /// <summary>
        /// Creator methods: most of them wrap the start tag text, while stories, changes, tables,
        /// cells and text variables ignore the part.
        /// </summary>
        private IComplexObject CreateSpread(XmlPart part)
        {
            return new Spread(part.Tag.Text);
        }

        private IComplexObject CreateGroup(XmlPart part)
        {
            return new Group(part.Tag.Text);
        }

        private IComplexObject CreateTextFrame(XmlPart part)
        {
            return new TextFrame(part.Tag.Text);
        }

        private IComplexObject CreateButton(XmlPart part)
        {
            return new Button(part.Tag.Text);
        }

        private IComplexObject CreateButtonState(XmlPart part)
        {
            return new ButtonState(part.Tag.Text);
        }

        private IComplexObject CreateButtonHyperlink(XmlPart part)
        {
            return new ButtonHyperlink(part.Tag.Text);
        }

        private IComplexObject CreateTextOnPath(XmlPart part)
        {
            return new TextOnPath(part.Tag.Text);
        }

        private IComplexObject CreateShape(XmlPart part)
        {
            return new Shape(part.Tag.Text);
        }

        private IComplexObject CreateStory(XmlPart part)
        {
            return new Story();
        }

        private IComplexObject CreateNote(XmlPart part)
        {
            // The count is incremented before use, so numbering starts at 1.
            return new Note(++totalNoteCount);
        }

        private IComplexObject CreateFootnote(XmlPart part)
        {
            return new Footnote(++totalFootnoteCount);
        }

        private IComplexObject CreateChange(XmlPart part)
        {
            return new Change();
        }

        private IComplexObject CreateTable(XmlPart part)
        {
            return new Table();
        }

        private IComplexObject CreateCell(XmlPart part)
        {
            return new Cell();
        }

        private IComplexObject CreateHiddenText(XmlPart part)
        {
            return new HiddenText(++totalHiddenTextCount);
        }

        private IComplexObject CreateTextVariableC3(XmlPart part)
        {
            return new TextVariableC3();
        }
    }
}
