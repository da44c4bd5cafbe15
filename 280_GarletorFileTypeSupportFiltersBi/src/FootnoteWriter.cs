/*
 * Writes translated text back into the footnotes and endnotes of a Word package. For each part, a
 * helper maps every note's id to that note's translatable paragraphs. The update method then looks
 * up the paragraph units for the same id. It writes each unit, segmented for the target language,
 * into the paragraph at the same position. Notes whose id has no entry in the supplied dictionary
 * are left untouched.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench
{
    class FootnoteWriter
    {
        /// <summary>
        /// Walks every footnote and keeps only the descendant paragraphs that pass
        /// IsTranslatableParagraph, in the order GetAllElements yields them. A null part returns an
        /// empty map, so the update then changes nothing. If two notes share an id, the later one
        /// replaces the earlier entry.
        /// </summary>
        static IDictionary<string, IList<Paragraph>> GetFootnotesParagraphs(FootnotesPart footnotesPart)
        {
            Dictionary<string, IList<Paragraph>> footnotes = new Dictionary<string, IList<Paragraph>>();

            if (footnotesPart != null)
            {
                foreach (Footnote footnote in footnotesPart.Footnotes)
                {
                    IList<Paragraph> paragraphs = new List<Paragraph>();
                    foreach (var paragraph in OpenXmHelper.GetAllElements<Paragraph>(footnote))
                    {
                        if (ParagraphParser.IsTranslatableParagraph(paragraph))
                        {
                            paragraphs.Add(paragraph);
                        }
                    }
                    // The key is the id's decimal text, so id 3 becomes "3" and must match the
                    // callers' keys. A note with no translatable paragraphs still gets an empty
                    // list.
                    footnotes[footnote.Id.Value.ToString()] = paragraphs;
                }
            }
            return footnotes;
        }

        /// <summary>
        /// Same collection as for footnotes, over the endnotes part, with the same keying and null
        /// handling.
        /// </summary>
        static IDictionary<string, IList<Paragraph>> GetEndnotesParagraphs(EndnotesPart endnotesPart)
        {
            Dictionary<string, IList<Paragraph>> footnotes = new Dictionary<string, IList<Paragraph>>();

            if (endnotesPart != null)
            {
                foreach (Endnote endnote in endnotesPart.Endnotes)
                {
                    IList<Paragraph> paragraphs = new List<Paragraph>();
                    foreach (var paragraph in OpenXmHelper.GetAllElements<Paragraph>(endnote))
                    {
                        if (ParagraphParser.IsTranslatableParagraph(paragraph))
                        {
                            paragraphs.Add(paragraph);
                        }
                    }
                    footnotes[endnote.Id.Value.ToString()] = paragraphs;
                }
            }
            return footnotes;
        }
        /// <summary>
        /// Pairs each footnote's paragraphs with the units stored under its id and overwrites their
        /// content for the target language.
        /// </summary>
        internal static void UpdateFootnotes(FootnotesPart footnotesPart,
            IDictionary<string, IList<IParagraphUnit>> footnotes,string targetLanguage)
        {
            var footnotesParagraphs = GetFootnotesParagraphs(footnotesPart);
            foreach (var footnotePie in footnotesParagraphs)
            {
                IList<IParagraphUnit> paragraphUnits;
                if (footnotes.TryGetValue(footnotePie.Key, out paragraphUnits))
                {
                    IList<Paragraph> paragraphs = new List<Paragraph>();
                    foreach (var paragraph in footnotePie.Value)
                    {
                        if (ParagraphParser.IsTranslatableParagraph(paragraph))
                        {
                            paragraphs.Add(paragraph);

                        }
                    }
                    // The i-th unit goes into the i-th translatable paragraph. Each unit therefore
                    // needs a paragraph at its index, in the extraction order. With three units
                    // and only two paragraphs, the third write throws.
                    for (int i = 0; i < paragraphUnits.Count; i++)
                    {
                        ISegmentedParagraph sp = SegmentedParagraph.CreateFrom(paragraphUnits[i], targetLanguage);

                        sp.UpdateParagraph(paragraphs[i]);
                    }
                }
            }
        }
        internal static void UpdateEndnotes(EndnotesPart endnotesPart,
          IDictionary<string, IList<IParagraphUnit>> endnotes,string targetLanguage)
        {
            var endnotesParagraphs = GetEndnotesParagraphs(endnotesPart);

            foreach (var endnotePie in endnotesParagraphs)
            {
                IList<IParagraphUnit> paragraphUnits;
                if (endnotes.TryGetValue(endnotePie.Key, out paragraphUnits))
                {
                    // Uses the already filtered list from GetEndnotesParagraphs directly, with the
                    // same index pairing as for footnotes.
                    var paragraphs = endnotePie.Value;

                    for (int i = 0; i < paragraphUnits.Count; i++)
                    {
                        ISegmentedParagraph sp = SegmentedParagraph.CreateFrom(paragraphUnits[i], targetLanguage);

                        sp.UpdateParagraph(paragraphs[i]);
                    }
                }
            }
        }
    }
}
