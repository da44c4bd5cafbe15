/*
 * Holds the drawing-text paragraph units for every drawing part, grouped by relative file path and
 * ordered by their StartsAt position, and steps through one part's units in turn. Units are added
 * first. Setting CurrentRelativeDrawingFilePath then selects a part and clears the current unit.
 * Each MoveToNextDrawingTextParagraphUnit call exposes the next unit with its start and end
 * positions. MarkupWriter is shared with the drawing routes that write into the current part.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
    internal class DrawingTextWriterContext
    {
        /// <summary>
        /// Maps a relative part path to that part's units, keyed by StartsAt. SortedList keeps them
        /// in ascending start order whatever order they were added in.
        /// </summary>
        private readonly Dictionary<string, SortedList<int, IParagraphUnit>> _drawingTextParagraphUnits;

        private IEnumerator<KeyValuePair<int, IParagraphUnit>> _drawingTextParagraphUnitsForCurrentFileEnumerator;
        private string _currentRelativeDrawingFilePath;

        public string CurrentRelativeDrawingFilePath
        {
            get => _currentRelativeDrawingFilePath;
            // When the new path has stored units, a fresh enumerator is taken over them. The
            // current unit is cleared in every case, so MoveToNextDrawingTextParagraphUnit must be
            // called before the first unit is available.
            set
            {
                _currentRelativeDrawingFilePath = value;

                if (_drawingTextParagraphUnits.TryGetValue(value, out var firstFileParagraphUnits))
                {
                    _drawingTextParagraphUnitsForCurrentFileEnumerator = firstFileParagraphUnits.GetEnumerator();
                }
                ResetDrawingTextParagraphUnit();
            }
        }

        public IParagraphUnit CurrentDrawingTextParagraphUnit { get; private set; }
        public int? CurrentDrawingTextParagraphUnitStartPosition { get; private set; }
        public int? CurrentDrawingTextParagraphUnitEndPosition { get; private set; }

        public MarkupWriter MarkupWriter { get; set; }

        public DrawingTextWriterContext()
        {
            _drawingTextParagraphUnits = new Dictionary<string, SortedList<int, IParagraphUnit>>();
        }

        /// <summary>
        /// The relative path comes from the metadata entry named by fileRelativePathMetaKey. For
        /// the NotesRelativePath key, ReplaceFirstDirectorySeparator is applied before the path is
        /// used for grouping.
        /// </summary>
        public void Add(IParagraphUnit paragraphUnit, string fileRelativePathMetaKey) 
        {
            string relativeFilePath = paragraphUnit.GetDefaultContextMetadata(fileRelativePathMetaKey);
            if(fileRelativePathMetaKey == "NotesRelativePath")
            {
                relativeFilePath = relativeFilePath.ReplaceFirstDirectorySeparator();
            }

            AddDrawingTextParagraphUnit(paragraphUnit, relativeFilePath);
        }

        private void AddDrawingTextParagraphUnit(IParagraphUnit paragraphUnit, string relativeFilePath)
        {
            if (!_drawingTextParagraphUnits.TryGetValue(relativeFilePath, out var paragraphUnitsForPart))
            {
                paragraphUnitsForPart = new SortedList<int, IParagraphUnit>(Comparer<int>.Default);
                _drawingTextParagraphUnits[relativeFilePath] = paragraphUnitsForPart;
            }

            StoreDrawingTextParagraphUnitSortedByStartPosition(paragraphUnit, paragraphUnitsForPart);
        }

        /// <summary>
        /// StartsAt is the sort key. A second unit with the same StartsAt in the same file replaces
        /// the first. Units added at 40, 10 and 25 are visited in the order 10, 25, 40.
        /// </summary>
        private static void StoreDrawingTextParagraphUnitSortedByStartPosition(IParagraphUnit paragraphUnit, SortedList<int, IParagraphUnit> paragraphUnitsForFile)
        {
            int startsAt = paragraphUnit.GetIntValueForDefaultContextMetaData("StartsAt");
            paragraphUnitsForFile[startsAt] = paragraphUnit;
        }

        /// <summary>
        /// Does nothing while no enumerator has been taken. Once the part's units run out, all
        /// three current values become null, and callers can test for that to detect the end.
        /// </summary>
        public void MoveToNextDrawingTextParagraphUnit()
        {
            if (_drawingTextParagraphUnitsForCurrentFileEnumerator == null) { return; }

            bool hasNext = _drawingTextParagraphUnitsForCurrentFileEnumerator.MoveNext();
            if (hasNext)
            {
                CurrentDrawingTextParagraphUnit = _drawingTextParagraphUnitsForCurrentFileEnumerator.Current.Value;
                CurrentDrawingTextParagraphUnitStartPosition = _drawingTextParagraphUnitsForCurrentFileEnumerator.Current.Key;
                CurrentDrawingTextParagraphUnitEndPosition = CurrentDrawingTextParagraphUnit.GetIntValueForDefaultContextMetaData("EndsAt");

                return;
            }

            ResetDrawingTextParagraphUnit();
        }

        private void ResetDrawingTextParagraphUnit()
        {
            CurrentDrawingTextParagraphUnit = null;
            CurrentDrawingTextParagraphUnitStartPosition = null;
            CurrentDrawingTextParagraphUnitEndPosition = null;
        }
    }
}
