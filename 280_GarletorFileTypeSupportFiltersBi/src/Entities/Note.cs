/*
 * Collects Word paragraphs paired with their segmented forms, in the order AddParagraphPair
 * appends them.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    public class Note
    {
        /// <summary>
        /// Starts empty; the private setter keeps this list instance fixed, though callers can
        /// still add or remove items.
        /// </summary>
        public IList<ParagraphPair> ParagraphPairs { get; private set; }

        public Note()
        {
            ParagraphPairs = new List<ParagraphPair>();
        }

        public void AddParagraphPair(Paragraph paragraph, ISegmentedParagraph segmentedParagraph)
        {
            ParagraphPair paragraphPair = new ParagraphPair(paragraph, segmentedParagraph);
            ParagraphPairs.Add(paragraphPair);
        }
    }
}
