using System.Collections.Generic;
using DocumentFormat.OpenXml;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    /// <summary>
    /// Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities.ISentence is the interface to how sentences only
    /// exist as part of a given SegmentedParagraph. They exist within one or more SentencePair
    /// objects. They contain a collection of TextParts within them to represent the content of
    /// the sentence.
    /// </summary>
    public interface ISentence
    {
        /// <summary>
        /// The collection of text parts for this sentence.
        /// </summary>
        IList<TextPart> TextParts { get; }

        /// <summary>
        /// Whether the sentence is from the source.
        /// </summary>
        bool IsSource { get; }

        /// <summary>
        /// Whether the sentence is from the target.
        /// </summary>
        bool IsTarget { get; }

        /// <summary>
        /// The SegmentedParagraph the sentence belongs to.
        /// </summary>
        ISegmentedParagraph SegmentedParagraph { get; }

        /// <summary>
        /// The SentencePair that the sentence is contained in.
        /// </summary>
        ISentencePair SentencePair { get; set; }

        /// <summary>
        /// For converting this Sentence to an ISegment so that it can be used in SegmentPairs.
        /// </summary>
        /// <param name="parser">The parser being used</param>
        /// <param name="commonProps">The prototype properties for the segment.</param>
        /// <returns>ISegment equivalent</returns>
        ISegment ToSegment(IBilingualWordParser parser, ISegmentPairProperties commonProps);

        /// <summary>
        /// Finds the index entry sentence with the given id inside this sentence.
        /// </summary>
        Sentence GetIndexEntry(string id);

        /// <summary>
        /// Builds Open XML runs for this sentence's text parts, for writing into the given
        /// paragraph.
        /// </summary>
        IEnumerable<OpenXmlElement> GenerateRuns(DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph);

        /// <summary>
        /// The type parameter picks the Word text element used for the text, for example a
        /// deleted-text element instead of plain text.
        /// </summary>
        IEnumerable<OpenXmlElement> GenerateRuns<T>(DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph) where T : DocumentFormat.OpenXml.Wordprocessing.TextType, new();
    }
}
