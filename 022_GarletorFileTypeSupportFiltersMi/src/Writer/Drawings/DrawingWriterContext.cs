/*
 * Collects translated paragraph units for drawing files while drawings are written, grouping them
 * by illustration file name into drawing text, alternative title, alternative description and
 * hyperlink buckets. Add puts each unit into a bucket based on its metadata. Setting
 * CurrentIllustrationFileName then selects the file that later lookups read from. Drawing text
 * units are kept ordered by their StartsAt position and are walked in that order through
 * MoveToNextDrawingTextParagraphUnit, which exposes the current unit with its start and end
 * positions. Drawing text for a file should be added before that file is selected, because
 * selecting it captures an enumerator over the sorted list.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.AlternativeText;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    internal class DrawingWriterContext
    {
        /// <summary>
        /// Per illustration file, the drawing text units keyed by StartsAt; a later unit with the
        /// same start position replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, SortedList<int, IParagraphUnit>> _drawingTextParagraphUnits;
        /// <summary>
        /// Stays null until a file that has drawing text is selected, which makes
        /// MoveToNextDrawingTextParagraphUnit a no-op.
        /// </summary>
        private IEnumerator<KeyValuePair<int, IParagraphUnit>> _drawingTextParagraphUnitsForCurrentFileEnumerator;
        /// <summary>
        /// Per illustration file, the alternative title units in the order they were added.
        /// </summary>
        private readonly Dictionary<string, List<IParagraphUnit>> _altTitleParagraphUnits;
        /// <summary>
        /// Per illustration file, the alternative description units in the order they were added.
        /// </summary>
        private readonly Dictionary<string, List<IParagraphUnit>> _altDescriptionParagraphUnits;
        /// <summary>
        /// Per illustration file, the hyperlink units in the order they were added, later filtered
        /// by illustration id.
        /// </summary>
        private readonly Dictionary<string, List<IParagraphUnit>> _hyperlinkParagraphUnits;
        private string _currentIllustrationFileName;

        public List<string> DrawingFilesRelativePaths { get; private set; }
        public List<string> ChartFilesRelativePaths { get; private set; }
        public List<string> DiagramDataModelFilesRelativePaths { get; private set; }

        public string CurrentIllustrationFileName
        {
            get
            {
                return _currentIllustrationFileName;
            }
            set
            {
                _currentIllustrationFileName = value;
                // A new enumerator starts before the lowest start position, so the first move
                // yields the earliest drawing text in the file.
                if (_drawingTextParagraphUnits.TryGetValue(value, out var paragraphUnits))
                {
                    _drawingTextParagraphUnitsForCurrentFileEnumerator = paragraphUnits.GetEnumerator();
                }
                // The current unit is cleared even when the file has drawing text, so nothing is
                // current until the caller moves once.
                ResetDrawingTextParagraphUnit();
            }
        }

        /// <summary>
        /// Null before the first move in a file and again after the last unit has been passed.
        /// </summary>
        public IParagraphUnit CurrentDrawingTextParagraphUnit { get; private set; }
        public int? CurrentDrawingTextParagraphUnitStartPosition { get; private set; }
        public int? CurrentDrawingTextParagraphUnitEndPosition { get; private set; }
        /// <summary>
        /// Set by callers while they walk drawing markup; IllustrationHyperlinkRoute uses it to
        /// pick the hyperlink units for the element being written.
        /// </summary>
        public string CurrentIllustrationId { get; set; }
        /// <summary>
        /// Used by IllustrationHyperlinkWriterService to write the copied hyperlink element that
        /// carries a tooltip.
        /// </summary>
        public Core.Infrastructure.MarkupWriter.MarkupWriter MarkupWriter { get; set; }

        public DrawingWriterContext()
        {
            _drawingTextParagraphUnits = new Dictionary<string, SortedList<int, IParagraphUnit>>();
            _altTitleParagraphUnits = new Dictionary<string, List<IParagraphUnit>>();
            _altDescriptionParagraphUnits = new Dictionary<string, List<IParagraphUnit>>();
            _hyperlinkParagraphUnits = new Dictionary<string, List<IParagraphUnit>>();
            DrawingFilesRelativePaths = new List<string>();
            ChartFilesRelativePaths = new List<string>();
            DiagramDataModelFilesRelativePaths = new List<string>();
        }

        /// <summary>
        /// The checks run in order: an alternative text type marker wins over a hyperlink type
        /// marker, and a unit with neither is treated as drawing text.
        /// </summary>
        public void Add(IParagraphUnit paragraphUnit)
        {
            var illustrationFile = paragraphUnit.GetDefaultContextMetadata(ExcelDrawingConstants.IllustrationFileNameMetaKey);

            if (paragraphUnit.DefaultContextContainsMetadata(AlternativeTextConstants.AltTextTypeMetaKey))
            {
                AddAltTextParagraphUnit(paragraphUnit, illustrationFile);
            }
            else if (paragraphUnit.DefaultContextContainsMetadata("HyperlinkParagraphUnitType"))
            {
                AddHyperlinkParagraphUnit(paragraphUnit, illustrationFile);
            }
            else
            {
                AddDrawingTextParagraphUnit(paragraphUnit, illustrationFile);
            }
        }
        
        private void AddAltTextParagraphUnit(IParagraphUnit paragraphUnit, string illustrationFile)
        {
            var altTextType = paragraphUnit.GetDefaultContextMetadata(AlternativeTextConstants.AltTextTypeMetaKey);
            // A unit whose alternative text type is neither the title value nor the description
            // value is not stored anywhere.
            if (altTextType == AlternativeTextConstants.AltTextTitleTypeMetaValue)
            {
                AddAltTextParagraphUnit(paragraphUnit, illustrationFile, _altTitleParagraphUnits);
            }
            else if (altTextType == AlternativeTextConstants.AltTextDescriptionTypeMetaValue)
            {
                AddAltTextParagraphUnit(paragraphUnit, illustrationFile, _altDescriptionParagraphUnits);
            }
        }

        private static void AddAltTextParagraphUnit(IParagraphUnit paragraphUnit, string illustrationFile, 
            Dictionary<string, List<IParagraphUnit>> altTextParagraphUnits)
        {
            // The list for a file is created when its first unit arrives, so files without such
            // units have no key.
            if (!altTextParagraphUnits.TryGetValue(illustrationFile, out var parafraphUnits))
            {
                parafraphUnits = new List<IParagraphUnit>();
                altTextParagraphUnits[illustrationFile] = parafraphUnits;
            }

            parafraphUnits.Add(paragraphUnit);
        }

        private void AddDrawingTextParagraphUnit(IParagraphUnit paragraphUnit, string illustrationFile)
        {
            if (!_drawingTextParagraphUnits.TryGetValue(illustrationFile, out SortedList<int, IParagraphUnit> paragraphUnitsForFile))
            {
                paragraphUnitsForFile = new SortedList<int, IParagraphUnit>(Comparer<int>.Default);
                _drawingTextParagraphUnits[illustrationFile] = paragraphUnitsForFile;
            }

            StoreDrawingTextParagraphUnitSortedByStartPosition(paragraphUnit, paragraphUnitsForFile);
        }

        private static void StoreDrawingTextParagraphUnitSortedByStartPosition(IParagraphUnit paragraphUnit,
            SortedList<int, IParagraphUnit> paragraphUnitsForFile)
        {
            // For example, units starting at 40, then 10, then 40 again leave two entries, 10 and
            // the second 40, enumerated in ascending order.
            int startsAt = paragraphUnit.GetIntValueForDefaultContextMetaData("StartsAt");
            paragraphUnitsForFile[startsAt] = paragraphUnit;
        }

        private void AddHyperlinkParagraphUnit(IParagraphUnit paragraphUnit, string illustrationFile)
        {
            if (!_hyperlinkParagraphUnits.TryGetValue(illustrationFile, out var paragraphUnitsForFile))
            {
                paragraphUnitsForFile = new List<IParagraphUnit>();
                _hyperlinkParagraphUnits[illustrationFile] = paragraphUnitsForFile;
            }

            paragraphUnitsForFile.Add(paragraphUnit);
        }

        /// <summary>
        /// Advances through the current file's drawing text in StartsAt order and publishes the
        /// unit together with its start and end positions.
        /// </summary>
        public void MoveToNextDrawingTextParagraphUnit()
        {
            if (_drawingTextParagraphUnitsForCurrentFileEnumerator == null)
            {
                return;
            }

            var unitAvailable = _drawingTextParagraphUnitsForCurrentFileEnumerator.MoveNext();
            if (unitAvailable)
            {
                CurrentDrawingTextParagraphUnit = _drawingTextParagraphUnitsForCurrentFileEnumerator.Current.Value;
                CurrentDrawingTextParagraphUnitStartPosition = _drawingTextParagraphUnitsForCurrentFileEnumerator.Current.Key;
                // The end position comes from the unit's EndsAt metadata, while the start position
                // is the sorted key.
                CurrentDrawingTextParagraphUnitEndPosition = CurrentDrawingTextParagraphUnit.GetIntValueForDefaultContextMetaData("EndsAt");
                return;
            }

            // Clearing the current unit after the last one gives callers a null to test for the
            // end of the file's drawing text.
            ResetDrawingTextParagraphUnit();
        }

        private void ResetDrawingTextParagraphUnit()
        {
            CurrentDrawingTextParagraphUnit = null;
            CurrentDrawingTextParagraphUnitStartPosition = null;
            CurrentDrawingTextParagraphUnitEndPosition = null;
        }

        public IParagraphUnit GetAltTitleParagraphUnit(string drawingId)
        {
            return GetAltTextParagraphUnit(drawingId, _altTitleParagraphUnits);
        }

        public IEnumerable<IParagraphUnit> GetAltTitleParagraphUnitsForCurrentFile()
        {
            return GetParagraphUnitsForCurrentFile(_altTitleParagraphUnits);
        }

        public IParagraphUnit GetAltDescriptionParagraphUnit(string drawingId)
        {
            return GetAltTextParagraphUnit(drawingId, _altDescriptionParagraphUnits);
        }

        /// <summary>
        /// Unlike the other lookups, this one searches every file's description units and ignores
        /// the current file. A unit matches only when both the drawing id and the sheet identifier
        /// are equal. The first match found in dictionary order is returned, or null if nothing
        /// matches.
        /// </summary>
        public IParagraphUnit GetAltDescriptionParagraphUnitForFormControl(string drawingId, string sheetIdentifier)
        {
            foreach (var paragraphUnits in _altDescriptionParagraphUnits.Values)
            {
                foreach (var paragraphUnit in paragraphUnits)
                {
                    var currentDrawingId = paragraphUnit.GetDefaultContextMetadata(ExcelDrawingConstants.IllustrationIdMetaKey);
                    var currentSheetIdentifier = paragraphUnit.GetDefaultContextMetadata(AlternativeTextConstants.AltTextDescriptionSheetMetaKey);

                    if (currentDrawingId == drawingId 
                        && currentSheetIdentifier == sheetIdentifier)
                    {
                        return paragraphUnit;
                    }
                }
            }

            return null;
        }

        public IEnumerable<IParagraphUnit> GetAltDescriptionParagraphUnitsForCurrentFile()
        {
            return GetParagraphUnitsForCurrentFile(_altDescriptionParagraphUnits);
        }

        /// <summary>
        /// Returns a new list that holds only the current file's hyperlink units whose hyperlink
        /// illustration id equals the given id; it is empty when none match.
        /// </summary>
        public List<IParagraphUnit> GetHyperlinkParagraphUnits(string illustrationId)
        {
            var paragraphUnitsForCurrentFile = GetParagraphUnitsForCurrentFile(_hyperlinkParagraphUnits);
            return paragraphUnitsForCurrentFile.Where(pu => pu.GetDefaultContextMetadata(ExcelDrawingConstants.HyperlinkIllustrationIdMetaKey) == illustrationId)
                .ToList();
        }

        public IEnumerable<IParagraphUnit> GetHyperlinkParagraphUnitsForCurrentFile()
        {
            return GetParagraphUnitsForCurrentFile(_hyperlinkParagraphUnits);
        }

        /// <summary>
        /// Looks only in the current file's bucket and returns the first unit whose illustration id
        /// equals drawingId, or null if the bucket is missing or nothing matches.
        /// </summary>
        private IParagraphUnit GetAltTextParagraphUnit(string drawingId, Dictionary<string, List<IParagraphUnit>> paragraphUnits)
        {
            if (!paragraphUnits.TryGetValue(_currentIllustrationFileName, out var altTitleParagraphUnits))
            {
                return null;
            }

            return altTitleParagraphUnits.FirstOrDefault(pu =>
            {
                var currentDrawingId = pu.GetDefaultContextMetadata(ExcelDrawingConstants.IllustrationIdMetaKey);
                return currentDrawingId == drawingId;
            });
        }

        private IEnumerable<IParagraphUnit> GetParagraphUnitsForCurrentFile(Dictionary<string, List<IParagraphUnit>> paragraphUnits)
        {
            // A missing bucket yields a fresh empty list so callers can enumerate without a null
            // check. Otherwise the stored list itself is returned, not a copy.
            if (!paragraphUnits.TryGetValue(_currentIllustrationFileName, out var paragraphUnitsForCurrentFile))
            {
                return new List<IParagraphUnit>();
            }

            return paragraphUnitsForCurrentFile;
        }
    }
}
