/*
 * Holds one side of a segment as an ordered list of text parts and converts it in both directions:
 * Word elements between two marks become parts, bilingual segment markup becomes parts, parts
 * become a bilingual segment, and parts become runs again. When a segment is built, text whose run
 * properties match the sentence's own (those of its first text part) goes in as plain text.
 * Neighbouring text with the same other properties shares one formatting tag pair, and each inline
 * tag becomes a placeholder that carries the paths of its original elements. When runs are
 * written, those paths are resolved against the paragraph passed in, so it must still hold the
 * original elements. The run properties for plain text come from the sentence pair's metadata when
 * it has them, so SentencePair should be set before runs are generated.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.FeatureHandlers;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    /// <summary>
    /// The source or target of a segment: its text parts, read from the Word runs between two marks or from a
    /// segment of the bilingual document, and written back as runs. Text whose run properties are the sentence's
    /// own (those of its first text, kept with the sentence pair) is plain text of the segment; other run
    /// properties make a formatting tag pair that keeps them; fields, hyperlinks, bookmarks and objects are
    /// placeholders that stand for the original elements.
    /// </summary>
    public class Sentence : ISentence
    {
        /// <summary>
        /// The metadata key under which a sentence pair keeps the run properties of its source or target.
        /// </summary>
        internal const string SourceRunPropertiesKey = "SourceRunProperties";
        internal const string TargetRunPropertiesKey = "TargetRunProperties";
        /// <summary>
        /// Start-tag metadata key for the exact run properties XML of a formatting tag pair;
        /// AddMarkup reads it back, and a tag pair without it is treated as formatting the
        /// translator added.
        /// </summary>
        private const string RunPropertiesMetadataKey = "rPr";
        /// <summary>
        /// Order is the order of the text in the segment; ToSegment groups and GenerateRuns writes
        /// the parts in this order.
        /// </summary>
        private readonly List<TextPart> _textParts = new List<TextPart>();

        /// <summary>
        /// The sentence of the runs from <paramref name="startIndex"/> to <paramref name="endIndex"/>.
        /// </summary>
        public Sentence(IList<Run> runs, int startIndex, int endIndex, bool isSource)
            : this(runs.Skip(startIndex).Take(endIndex - startIndex + 1).Cast<OpenXmlElement>().ToList(), isSource)
        {
        }

        /// <summary>
        /// The sentence of the paragraph's elements between two marks.
        /// </summary>
        public Sentence(IList<OpenXmlElement> elements, bool isSource)
        {
            IsSource = isSource;
            // FieldsHandler.Handle gets a new list rather than the caller's, so any change it
            // makes to the list's contents stays inside this constructor.
            var handled = elements.ToList();
            FieldsHandler.Handle(handled);
            foreach (var element in handled)
            {
                AddElement(element);
            }
        }

        /// <summary>
        /// The sentence of a segment of the bilingual document.
        /// </summary>
        public Sentence(ISegment segment, bool isSource)
        {
            IsSource = isSource;
            // Text directly in the segment gets null run properties, which means the sentence's
            // own when runs are written.
            AddMarkup(segment, null, false);
        }

        public IList<TextPart> TextParts => _textParts;

        public bool IsSource { get; }

        public bool IsTarget => !IsSource;

        /// <summary>
        /// Null until SentencePair is set, and then only when the pair has a paragraph; index entry
        /// lookup and formatting tag creation both depend on it.
        /// </summary>
        public ISegmentedParagraph SegmentedParagraph => SentencePair?.SegmentedParagraph;

        public ISentencePair SentencePair { get; set; }

        /// <summary>
        /// The run properties of the sentence's first text, which its plain text is written with.
        /// </summary>
        public RunProperties OwnRunProperties => _textParts.FirstOrDefault(part => part.Type == TextUnitType.Text)?.RunProperties;

        /// <summary>
        /// Parts are compared by run properties XML. For example, parts own, bold, bold, own give
        /// text, one tag pair holding both bold texts, then text.
        /// </summary>
        public ISegment ToSegment(IBilingualWordParser parser, ISegmentPairProperties commonProps)
        {
            var segment = parser.ItemFactory.CreateSegment(commonProps);
            // Empty when there is no text part or the first one has no properties; parts with null
            // properties then also give empty XML and go in as plain text.
            var ownXml = OwnRunProperties?.OuterXml ?? string.Empty;
            ITagPair tagPair = null;
            string tagPairXml = null;
            foreach (var part in _textParts)
            {
                if (part.Type != TextUnitType.Text)
                {
                    // Resetting here makes formatted text after a placeholder open a new tag pair,
                    // so the placeholder is never put inside an earlier pair.
                    tagPair = null;
                    segment.Add(CreatePlaceholder(parser, part));
                    continue;
                }
                var text = parser.ItemFactory.CreateText(parser.PropertiesFactory.CreateTextProperties(part.Text));
                var xml = part.RunProperties?.OuterXml ?? string.Empty;
                if (xml == ownXml)
                {
                    tagPair = null;
                    segment.Add(text);
                    continue;
                }
                // The XML is only compared while a pair is open; a change of properties closes it
                // and starts another.
                if (tagPair == null || tagPairXml != xml)
                {
                    tagPair = CreateFormattingTagPair(parser, part.RunProperties);
                    tagPairXml = xml;
                    segment.Add(tagPair);
                }
                tagPair.Add(text);
            }
            return segment;
        }

        public Sentence GetIndexEntry(string id)
        {
            // Lookup goes through the paragraph's index entries by id; without a paragraph the
            // result is null.
            return IsSource ? SegmentedParagraph?.GetSourceIndexEntry(id) : SegmentedParagraph?.GetTargetIndexEntry(id);
        }

        public IEnumerable<OpenXmlElement> GenerateRuns(Paragraph paragraph)
        {
            return GenerateRuns<Text>(paragraph);
        }

        /// <summary>
        /// T picks the text element written into each run, so the same parts can be written as
        /// ordinary or deleted text.
        /// </summary>
        public IEnumerable<OpenXmlElement> GenerateRuns<T>(Paragraph paragraph) where T : TextType, new()
        {
            // Taken once for all parts; a text part with no run properties is written with exactly
            // these.
            var own = OwnRunPropertiesOfPair();
            var elements = new List<OpenXmlElement>();
            foreach (var part in _textParts)
            {
                if (part.Type == TextUnitType.Text)
                {
                    var run = OpenXmHelper.CreateRun(Merge(own, part), null);
                    run.Append(new TextUnit(part.Text).ToOpenXmlElements<T>());
                    elements.Add(run);
                    continue;
                }
                // If the start path no longer resolves, nothing is copied, and a run with the
                // display text and the own properties is written instead.
                var originals = CloneRange(paragraph, part.SourceStartPath, part.SourceEndPath);
                elements.AddRange(originals.Count > 0 ? originals : new List<OpenXmlElement> { OpenXmHelper.CreateRun(own, part.Text) });
            }
            return elements;
        }

        private void AddElement(OpenXmlElement element)
        {
            // Any element other than a run becomes an inline tag with its own path as both start
            // and end and its local name in angle brackets as tag content.
            if (!(element is Run run))
            {
                var path = OpenXmHelper.GetElementPath(element);
                _textParts.Add(TextPart.CreateInlineTag(element.LocalName, "<" + element.LocalName + ">", path, path));
                return;
            }
            // A placeholder run takes its start and end paths from the run's metadata, not from
            // where it stands.
            if (OpenXmHelper.IsPlaceholderRun(run, out var tagContent))
            {
                _textParts.Add(TextPart.CreateInlineTag(OpenXmHelper.GetText(run), tagContent,
                    OpenXmHelper.GetMetadata(run, StringConstants.SOURCE_START), OpenXmHelper.GetMetadata(run, StringConstants.SOURCE_END)));
                return;
            }
            // The tag name is the first child that is not run properties, or "r" when the run has
            // only properties; a run with a picture element gives its local name.
            if (OpenXmHelper.IsStartMark(run, out _) || OpenXmHelper.IsCloseMark(run, out _) || run.ChildElements.Any(child => !IsTextContent(child)))
            {
                // A mark of a sub-segment or a run with an object (picture, symbol, note reference) is kept as it is.
                var path = OpenXmHelper.GetElementPath(run);
                var name = run.ChildElements.FirstOrDefault(child => !(child is RunProperties))?.LocalName ?? "r";
                _textParts.Add(TextPart.CreateInlineTag(OpenXmHelper.GetText(run), "<" + name + ">", path, path));
                return;
            }
            // Tabs become '\t', breaks and carriage returns '\n'; TextUnit writes '\n' back as a
            // break, so a carriage return comes back as a break.
            var text = new StringBuilder();
            foreach (var child in run.ChildElements)
            {
                if (child is TextType textType)
                {
                    text.Append(textType.Text);
                }
                else if (child is TabChar)
                {
                    text.Append('\t');
                }
                else if (child is Break || child is CarriageReturn)
                {
                    text.Append('\n');
                }
            }
            // A run with no characters, such as one holding only properties or a rendered page
            // break, adds no part.
            if (text.Length > 0)
            {
                _textParts.Add(TextPart.CreateText(text.ToString(), WithoutVanish(run.RunProperties)));
            }
        }

        private static bool IsTextContent(OpenXmlElement child)
        {
            // A rendered page break counts as text content so it does not turn the run into a tag,
            // though it adds no character.
            return child is RunProperties || child is Text || child is TabChar || child is Break || child is CarriageReturn || child is LastRenderedPageBreak;
        }

        /// <summary>
        /// The source is hidden in the document; its run properties are kept without that.
        /// </summary>
        private static RunProperties WithoutVanish(RunProperties runProperties)
        {
            if (runProperties == null)
            {
                return null;
            }
            // The clone keeps the document's own properties unchanged; properties that held only
            // Vanish give null, the sentence's own.
            var clone = (RunProperties)runProperties.CloneNode(true);
            clone.RemoveAllChildren<Vanish>();
            return clone.HasChildren ? clone : null;
        }

        /// <summary>
        /// The properties and the merge flag are passed down, so text nested in several containers
        /// keeps the nearest tag pair's properties.
        /// </summary>
        private void AddMarkup(IAbstractMarkupDataContainer container, RunProperties runProperties, bool merge)
        {
            foreach (var item in container)
            {
                switch (item)
                {
                    case IText text:
                        _textParts.Add(TextPart.CreateText(text.Properties.Text, runProperties, merge));
                        break;
                    // This case must stay above the general container case, since a tag pair is
                    // also a container.
                    case ITagPair tagPair:
                        var xml = tagPair.StartTagProperties.GetMetaData(RunPropertiesMetadataKey);
                        if (xml != null)
                        {
                            // Stored XML restores the exact original properties, which replace the
                            // sentence's own instead of being merged.
                            AddMarkup(tagPair, new RunProperties(xml), false);
                        }
                        else
                        {
                            // Formatting the translator added: the sentence's own run properties with it.
                            AddMarkup(tagPair, BWFormatting.CreateRunProperties(tagPair.StartTagProperties.Formatting, runProperties), true);
                        }
                        break;
                    case IPlaceholderTag placeholder:
                        _textParts.Add(TextPart.CreateInlineTag(placeholder.Properties.DisplayText, placeholder.Properties.TagContent,
                            placeholder.Properties.GetMetaData(StringConstants.SOURCE_START), placeholder.Properties.GetMetaData(StringConstants.SOURCE_END)));
                        break;
                    case IAbstractMarkupDataContainer inner:
                        AddMarkup(inner, runProperties, merge);
                        break;
                }
            }
        }

        /// <summary>
        /// The paths go into metadata so that reading the translated segment back with AddMarkup
        /// finds the same original elements.
        /// </summary>
        private static IPlaceholderTag CreatePlaceholder(IBilingualWordParser parser, TextPart part)
        {
            var properties = parser.PropertiesFactory.CreatePlaceholderTagProperties(part.TagContent);
            properties.DisplayText = part.Text;
            properties.SetMetaData(StringConstants.SOURCE_START, part.SourceStartPath);
            properties.SetMetaData(StringConstants.SOURCE_END, part.SourceEndPath);
            return parser.ItemFactory.CreatePlaceholderTag(properties);
        }

        private ITagPair CreateFormattingTagPair(IBilingualWordParser parser, RunProperties runProperties)
        {
            // Null properties become empty ones; without a styles manager, items the paragraph
            // formatting has with the same value are left out.
            var formatting = parser.StylesManager != null
                ? parser.StylesManager.GetCharacterFormatting(runProperties ?? new RunProperties(), SegmentedParagraph?.ParagraphFormatting).FormattingGroup
                : BWFormatting.CreateInlineFormatting(runProperties ?? new RunProperties(), SegmentedParagraph?.ParagraphFormatting).FormattingGroup;
            // For items named N1 and N2 with values V1 and V2, the tag content is <cf N1="V1"
            // N2="V2">.
            var tagContent = new StringBuilder("<cf");
            foreach (var item in formatting.Values)
            {
                tagContent.AppendFormat(" {0}=\"{1}\"", item.FormattingName, item.StringValue);
            }
            tagContent.Append('>');
            var start = parser.PropertiesFactory.CreateStartTagProperties(tagContent.ToString());
            start.DisplayText = "cf";
            start.Formatting = formatting;
            // Always set, even for null properties, so AddMarkup restores these properties exactly
            // and never merges them.
            start.SetMetaData(RunPropertiesMetadataKey, runProperties?.OuterXml ?? new RunProperties().OuterXml);
            var end = parser.PropertiesFactory.CreateEndTagProperties("</cf>");
            end.DisplayText = "cf";
            return parser.ItemFactory.CreateTagPair(start, end);
        }

        /// <summary>
        /// The run properties the pair keeps for this sentence; a target that has none takes the source's.
        /// </summary>
        private RunProperties OwnRunPropertiesOfPair()
        {
            // Metadata is only read from a concrete SentencePair; any other pair leaves the XML
            // null.
            var pair = SentencePair as SentencePair;
            var xml = pair?.GetMetaData(IsSource ? SourceRunPropertiesKey : TargetRunPropertiesKey);
            // An empty value counts as missing, so a target without stored properties is written
            // like the source.
            if (string.IsNullOrEmpty(xml) && IsTarget)
            {
                xml = pair?.GetMetaData(SourceRunPropertiesKey);
            }
            // Without stored XML, the properties of the first text part are used.
            return string.IsNullOrEmpty(xml) ? OwnRunProperties : new RunProperties(xml);
        }

        /// <summary>
        /// With own {Bold, FontSize 24} and a merged part {FontSize 28}, the result is {Bold,
        /// FontSize 28} on a copy of own.
        /// </summary>
        private static RunProperties Merge(RunProperties own, TextPart part)
        {
            if (part.RunProperties == null)
            {
                return own;
            }
            // Parts that do not merge carry complete properties, from runs or from tag pair
            // metadata, and these replace own as a whole.
            if (!part.MergeWithOwnRunProperties || own == null)
            {
                return part.RunProperties;
            }
            var merged = (RunProperties)own.CloneNode(true);
            foreach (var child in part.RunProperties.ChildElements)
            {
                foreach (var existing in merged.ChildElements.Where(element => element.GetType() == child.GetType()).ToList())
                {
                    existing.Remove();
                }
                merged.Append(child.CloneNode(true));
            }
            return merged;
        }

        /// <summary>
        /// Copies of the original elements from the start path to the end path (siblings), or of the start element.
        /// </summary>
        private static List<OpenXmlElement> CloneRange(Paragraph paragraph, string startPath, string endPath)
        {
            // An empty result makes the caller write a fallback run instead of the original
            // elements.
            var copies = new List<OpenXmlElement>();
            var start = OpenXmHelper.GetElementAt(paragraph, startPath);
            if (start == null)
            {
                return copies;
            }
            var end = OpenXmHelper.GetElementAt(paragraph, endPath);
            // When the end is missing or has a different parent, only the start element is copied.
            if (end == null || end.Parent != start.Parent)
            {
                copies.Add(start.CloneNode(true));
                return copies;
            }
            // The copies run from start through end; if end is not a later sibling, every sibling
            // after start is copied.
            for (var element = start; element != null; element = element.NextSibling())
            {
                copies.Add(element.CloneNode(true));
                if (element == end)
                {
                    break;
                }
            }
            return copies;
        }
    }
}
