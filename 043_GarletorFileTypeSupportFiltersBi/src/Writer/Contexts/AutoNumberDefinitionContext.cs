using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts
{
    /// <summary>
    /// Queue of paragraph units consumed front to back while the MIF tree is walked; the current
    /// paragraph is always the first element.
    /// </summary>
    class AutoNumberDefinitionContext
    {
        private readonly List<GarletorParagraphUnit> _paragraphUnits;

        private GarletorParagraphUnit CurrentParagraph
        {
            get
            {
                // An empty queue yields no current paragraph instead of throwing.
                return _paragraphUnits.Count > 0 
                    ? _paragraphUnits[0]
                    : null;
            }
        }

        public AutoNumberDefinitionContext()
        {
            _paragraphUnits = new List<GarletorParagraphUnit>();
        }

        /// <summary>
        /// Adds a paragraph unit and stores its position within the MIF file
        /// </summary>
        /// <param name="paragraphUnit">Current paragraph unit</param>
        public void Add(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(new GarletorParagraphUnit(paragraphUnit));
        }

        /// <summary>
        /// Orders the paragraphs preserving the order they have within the MIF file
        /// </summary>
        public void OrderParagraphs()
        {
            // Must run after all units are added and before the walk, otherwise the front of the
            // queue does not match the next reading position.
            _paragraphUnits.Sort((p1, p2) => p1.StartsAt.CompareTo(p2.StartsAt));
        }

        /// <summary>
        /// Goes to the next paragraph unit to ne published while walking trough the MIF AST
        /// </summary>
        public void GoToNextParagraph()
        {
            // Throws when the queue is already empty; callers advance only after publishing a
            // current paragraph.
            _paragraphUnits.RemoveAt(0);
        }

        /// <summary>
        /// Evaluates if the current reading position is located within the current paragraph unit
        /// </summary>
        /// <param name="entityLocation">Current MIF file reading position</param>
        public bool IsInsideCurrentParagraphUnit(EntityLocation entityLocation)
        {
            // Only an exact location match counts, and a null current paragraph gives false rather
            // than throwing.
            return CurrentParagraph?.StartsAt.CompareTo(entityLocation) == 0;
        }

        /// <summary>
        /// Retrieves the paragraph content that has to be printed (source or target).
        /// </summary>
        /// <param name="outputProperties">Native output file properties</param>
        /// <returns>Paragraph to be written to file</returns>
        public IParagraph GetParagraphContentToPublish(INativeOutputFileProperties outputProperties)
        {
            // Requires a current paragraph; calling this on an empty queue throws.
            var paragraphUnit = CurrentParagraph.ParagraphUnit;

            // Target content is written only when the output asks for translated content;
            // otherwise the source is written back.
            return outputProperties.ContentRestriction == ContentRestriction.OutputContent
                ? paragraphUnit.Target
                : paragraphUnit.Source;
        }
    }
}
