using System.Collections.Generic;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    /// <summary>
    /// ISegmentedParagraph forms an interface to a structured collection of sentences within
    /// a Word paragraph.
    /// </summary>
    public interface ISegmentedParagraph : IMetaDataContainer
    {
        /// <summary>
        /// The target language code of the SegmentedParagraph.
        /// All sentences in the paragraph share the same target language.
        /// </summary>
        string TargetLanguage { get; }

        /// <summary>
        /// Whether or not this Segmented Paragraph has its own paragraph formatting.
        /// </summary>
        bool IsParagraphFormattingUsed { get; }

        /// <summary>
        /// Whether this segmented paragraph contains index entries.
        /// </summary>
        bool IsIndexEntry { get; }

        /// <summary>
        /// The FormattingGroup that represents the paragraph formatting used at a paragraph level.
        /// </summary>
        IFormattingGroup ParagraphFormatting { get; }

        /// <summary>
        /// The list of SentencePairs that make up the text in the segmented paragraph
        /// </summary>
        IList<SentencePair> SentencePairs { get; }

        /// <summary>
        /// The index entries in the paragraph. This occurs because index entries are treated as
        /// their own paragraph in Word.
        /// </summary>
        IList<ISegmentedParagraph> IndexEntries { get; }

        /// <summary>
        /// Footnote IDs
        /// </summary>
        IList<string> FootnoteIds { get; }

        /// <summary>
        /// Endnote IDs
        /// </summary>
        IList<string> EndnoteIds { get; }

        /// <summary>
        /// Adds a source and target sentence as one pair, kept in the order of SentencePairs.
        /// </summary>
        void AddSentencePair(Sentence source, Sentence target);

        /// <summary>
        /// Index entries are treated as separate paragraphs in Word, so each is held as its own
        /// nested segmented paragraph.
        /// </summary>
        void AddIndexEntry(ISegmentedParagraph ieParagraphUnit);

        /// <summary>
        /// Only the note id is kept here; the note text lives elsewhere in the document.
        /// </summary>
        void AddFootnoteID(string footnoteId);

        void AddEndnoteID(string endnoteId);

        /// <summary>
        /// Stores hyperlink content under its id so it can be read back later with GetHyperlink.
        /// </summary>
        void AddHyperlink(string id, Sentence hyperlinkContent);

        Sentence GetHyperlink(string id);

        /// <summary>
        /// Source and target index entries are looked up separately because each side has its own
        /// sentence.
        /// </summary>
        Sentence GetSourceIndexEntry(string id);

        Sentence GetTargetIndexEntry(string id);

        /// <summary>
        /// Used to generate a Studio IParagraphUnit from an SegmentedParagraph.
        /// </summary>
        /// <param name="parser">The parser holding the document properties</param>
        /// <returns>A Studio IParagraphUnit</returns>
        IParagraphUnit ToParagraphUnit(IBilingualWordParser parser);

        /// <summary>
        /// Writes the paragraph content back into the given Word paragraph, the reverse of parsing.
        /// </summary>
        void UpdateParagraph(Paragraph paragraph);

        /// <summary>
        /// Copies this paragraph's metadata onto another container, such as the paragraph unit
        /// built from it.
        /// </summary>
        void CopyMetaDataTo(IMetaDataContainer metadataContainer);
    }
}
