using System.Collections.Generic;
using DocumentFormat.OpenXml;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    /// <summary>
    /// SentencePair is the interface to a pair of sentences, in different languages, that are used
    /// within a SegmentedParagraph.
    /// </summary>
    public interface ISentencePair
    {
        /// <summary>
        /// The back-reference is settable so a pair can be attached to a paragraph after it is
        /// created.
        /// </summary>
        ISegmentedParagraph SegmentedParagraph { get; set; }

        Sentence Source { get; set; }

        Sentence Target { get; set; }

        /// <summary>
        /// Stored as a byte, so it holds 0 to 255.
        /// </summary>
        byte MatchValue { get; set; }

        //for symbolized runs, it may be needed to generate the text enclosed by symbol run,
        //but this text cannot appear in any of source or target sentence. So, it has to be
        //kept in sencence pair.
        //the element path is path to the parent element of symbol run.
        string ExternalText { get; set; }

        /// <summary>
        /// Path to the parent element of the symbol run whose enclosed text is held in
        /// ExternalText.
        /// </summary>
        string ExternalElementStartPath { get; set; }

        /// <summary>
        /// Returns the Open XML elements for this pair, in document order, for insertion into the
        /// paragraph.
        /// </summary>
        IList<OpenXmlElement> GenerateElements(DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph);

        /// <summary>
        /// Builds the shared segment pair properties that are passed to ToSegment for both
        /// sentences.
        /// </summary>
        ISegmentPairProperties CreateSegmentPairProperties(IBilingualWordParser parser);
    }
}
