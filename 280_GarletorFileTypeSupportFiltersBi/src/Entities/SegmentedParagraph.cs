using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    /// <summary>
    /// A Word paragraph with bilingual segments: its sentence pairs in order, each with the text that follows it up to
    /// the next segment. Made by <see cref="ParagraphParser"/> from a paragraph of the document, or from a paragraph
    /// unit of the bilingual document to write the paragraph again (<see cref="UpdateParagraph"/>): what stands
    /// before the first segment and after the last one stays as it is.
    /// </summary>
    public class SegmentedParagraph : MetaDataContainer, ISegmentedParagraph
    {
        private const string ParagraphContextType = "garletor:bilingualworkbench-paragraph";
        private readonly List<SentencePair> _sentencePairs = new List<SentencePair>();
        private readonly List<ISegmentedParagraph> _indexEntries = new List<ISegmentedParagraph>();
        private readonly List<string> _footnoteIds = new List<string>();
        private readonly List<string> _endnoteIds = new List<string>();
        private readonly Dictionary<string, Sentence> _hyperlinks = new Dictionary<string, Sentence>();

        public SegmentedParagraph(string targetLanguage, IFormattingGroup paragraphFormatting)
        {
            TargetLanguage = targetLanguage;
            ParagraphFormatting = paragraphFormatting ?? new FormattingGroup();
        }

        public string TargetLanguage { get; }

        public bool IsParagraphFormattingUsed => ParagraphFormatting.Count > 0;

        public bool IsIndexEntry => _indexEntries.Count > 0;

        public IFormattingGroup ParagraphFormatting { get; }

        public IList<SentencePair> SentencePairs => _sentencePairs;

        public IList<ISegmentedParagraph> IndexEntries => _indexEntries;

        public IList<string> FootnoteIds => _footnoteIds;

        public IList<string> EndnoteIds => _endnoteIds;

        /// <summary>
        /// The segmented paragraph of a paragraph unit: a sentence pair for each of its segment pairs.
        /// </summary>
        public static ISegmentedParagraph CreateFrom(IParagraphUnit paragraphUnit, string targetLanguage)
        {
            var segmentedParagraph = new SegmentedParagraph(targetLanguage, null);
            var context = GetParagraphContext(paragraphUnit);
            if (context != null)
            {
                segmentedParagraph.CopyMetaDataFrom(context);
            }
            foreach (var segmentPair in paragraphUnit.SegmentPairs)
            {
                segmentedParagraph._sentencePairs.Add(new SentencePair(segmentedParagraph, segmentPair));
            }
            return segmentedParagraph;
        }

        /// <summary>
        /// The context of the paragraph unit that holds the metadata of its paragraph (where it stands), or null.
        /// </summary>
        public static IContextInfo GetParagraphContext(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit.Properties.Contexts?.Contexts.FirstOrDefault(info => info.ContextType == ParagraphContextType);
        }

        public void AddSentencePair(Sentence source, Sentence target)
        {
            _sentencePairs.Add(new SentencePair(this, source, target));
        }

        public void AddIndexEntry(ISegmentedParagraph ieParagraphUnit)
        {
            _indexEntries.Add(ieParagraphUnit);
        }

        public void AddFootnoteID(string footnoteId)
        {
            _footnoteIds.Add(footnoteId);
        }

        public void AddEndnoteID(string endnoteId)
        {
            _endnoteIds.Add(endnoteId);
        }

        public void AddHyperlink(string id, Sentence hyperlinkContent)
        {
            _hyperlinks[id] = hyperlinkContent;
        }

        public Sentence GetHyperlink(string id)
        {
            return _hyperlinks.TryGetValue(id, out var sentence) ? sentence : null;
        }

        public Sentence GetSourceIndexEntry(string id)
        {
            return FindIndexEntry(id)?.Source;
        }

        public Sentence GetTargetIndexEntry(string id)
        {
            return FindIndexEntry(id)?.Target;
        }

        /// <summary>
        /// The paragraph unit of the paragraph: a segment pair for each sentence pair, with the text between them.
        /// The paragraph's metadata goes into a context of the unit, so the writer finds the paragraph again.
        /// </summary>
        public IParagraphUnit ToParagraphUnit(IBilingualWordParser parser)
        {
            var paragraphUnit = parser.ItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            var context = parser.PropertiesFactory.CreateContextInfo(ParagraphContextType);
            CopyMetaDataTo(context);
            paragraphUnit.Properties.Contexts = parser.PropertiesFactory.CreateContextProperties();
            paragraphUnit.Properties.Contexts.Contexts.Add(context);
            foreach (var pair in _sentencePairs)
            {
                var properties = pair.CreateSegmentPairProperties(parser);
                paragraphUnit.Source.Add(pair.Source.ToSegment(parser, properties));
                paragraphUnit.Target.Add(pair.Target.ToSegment(parser, properties));
                if (!string.IsNullOrEmpty(pair.ExternalText))
                {
                    paragraphUnit.Source.Add(parser.ItemFactory.CreateText(parser.PropertiesFactory.CreateTextProperties(pair.ExternalText)));
                    paragraphUnit.Target.Add(parser.ItemFactory.CreateText(parser.PropertiesFactory.CreateTextProperties(pair.ExternalText)));
                }
            }
            return paragraphUnit;
        }

        /// <summary>
        /// Writes the sentence pairs into the paragraph in place of its segments and the text between them; the
        /// elements before the first segment and after the last one are kept.
        /// </summary>
        public void UpdateParagraph(Paragraph paragraph)
        {
            var children = paragraph.ChildElements.ToList();
            var first = children.FindIndex(element => element is Run run && OpenXmHelper.IsStartMark(run, out var index) && index == "0");
            var last = children.FindLastIndex(element => element is Run run && OpenXmHelper.IsCloseMark(run, out var index) && index == "0");
            if (first < 0 || last < first)
            {
                return;
            }
            var generated = _sentencePairs.SelectMany(pair => pair.GenerateElements(paragraph)).ToList();
            var leading = children.Take(first).ToList();
            var trailing = children.Skip(last + 1).ToList();
            paragraph.RemoveAllChildren();
            paragraph.Append(leading);
            paragraph.Append(generated);
            paragraph.Append(trailing);
        }

        private SentencePair FindIndexEntry(string id)
        {
            return _indexEntries.SelectMany(entry => entry.SentencePairs).FirstOrDefault(pair => pair.GetMetaData(StringConstants.INDEX_ENTRY_ID) == id);
        }
    }
}
