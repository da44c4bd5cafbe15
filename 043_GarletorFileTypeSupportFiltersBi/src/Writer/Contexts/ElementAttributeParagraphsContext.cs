using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts
{
    /// <summary>
    /// Cursor over paragraph units for element attributes; an index of -1 means there is no current
    /// paragraph.
    /// </summary>
    class ElementAttributeParagraphsContext
    {
        private readonly List<GarletorParagraphUnit> _paragraphUnits;
        private int _currentIndex;

        public GarletorParagraphUnit CurrentParagraph => _currentIndex != -1
                                                    ? _paragraphUnits[_currentIndex]
                                                    : null;

        public EntityLocation CurrentParagraphUnitLocation => _currentIndex != -1
                                                              ? _paragraphUnits[_currentIndex].StartsAt
                                                              : null;

        public ElementAttributeParagraphsContext()
        {
            _paragraphUnits = new List<GarletorParagraphUnit>();
            // Stays -1 until OrderParagraphs is called, so nothing is current before the units are
            // sorted.
            _currentIndex = -1;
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
            // With no units the cursor stays at -1 and sorting is skipped.
            if(_paragraphUnits.Count == 0)
            {
                _currentIndex = -1;
                return;
            }

            // Sorting by start location lets the cursor advance in the same order the MIF file is
            // read.
            _paragraphUnits.Sort((p1, p2) => p1.StartsAt.CompareTo(p2.StartsAt));
            _currentIndex = 0;
        }

        /// <summary>
        /// Goes to the next paragraph unit to ne published while walking trough the MIF AST
        /// </summary>
        public void GoToNextParagraph()
        {
            // The consumed slot is set to null instead of removed, so indexes of later units stay
            // valid.
            _paragraphUnits[_currentIndex] = null;
            _currentIndex++;

            // Passing the last unit resets the cursor to -1; calling again at -1 throws on the
            // negative index.
            if(_currentIndex == _paragraphUnits.Count)
            {
                _currentIndex = -1;
            }
        }

        /// <summary>
        /// Retrieves the paragraph content that has to be printed (source or target).
        /// </summary>
        /// <param name="outputProperties">Native output file properties</param>
        /// <returns>Paragraph to be written to file</returns>
        public IParagraph GetParagraphContentToPublish(INativeOutputFileProperties outputProperties)
        {
            // Requires a current paragraph; calling this when the cursor is -1 throws.
            var paragraphUnit = CurrentParagraph.ParagraphUnit;

            return outputProperties.ContentRestriction == ContentRestriction.OutputContent
                ? paragraphUnit.Target
                : paragraphUnit.Source;
        }
    }
}
