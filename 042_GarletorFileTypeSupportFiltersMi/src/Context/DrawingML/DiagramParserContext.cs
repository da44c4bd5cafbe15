/*
 * Tracks state while diagrams are parsed: the diagram points seen so far with the paragraph units
 * attached to each, a flat list of those units, choice and fallback data-file paths keyed by
 * diagram id, and the current diagram's id, relationship files and style formatting. A diagram
 * point must be added before any paragraph unit, since each unit is attached to the most recently
 * added point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML
{
    internal class DiagramParserContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;
        private readonly List<DiagramPoint> _diagramPoints;
        private readonly Dictionary<string, string> _fallbackDataFilePath;
        private readonly Dictionary<string, string> _choiceDataFilePath;

        public virtual string ParentRelationshipFile { get; set; }

        public virtual Dictionary<string, string> FallbackDataFilePath
        {
            get { return _fallbackDataFilePath; }
        }

        public virtual Dictionary<string, string> ChoiceDataFilePath
        {
            get { return _choiceDataFilePath; }
        }

        public virtual string CurrentProcessedDiagramId { get; set; }

        public virtual DiagramRelationshipFiles DiagramRelationship { get; set; }

        public virtual IFormattingGroup DiagramStyleFormattingGroup { get; set; }

        public virtual IEnumerable<IParagraphUnit> ParagraphUnits
        {
            get { return _paragraphUnits; }
        }

        public virtual DiagramPoint LastAddedDiagramPoint
        {
            get { return _diagramPoints.LastOrDefault(); }
        }

        public DiagramParserContext()
        {
            _diagramPoints = new List<DiagramPoint>();
            _paragraphUnits = new List<IParagraphUnit>();
            _fallbackDataFilePath = new Dictionary<string, string>();
            _choiceDataFilePath = new Dictionary<string, string>();
        }

        /// <summary>
        /// Filtering is deferred, so points added or cleared later show up when the result is
        /// enumerated.
        /// </summary>
        public virtual IEnumerable<DiagramPoint> DiagramPointsFor(string diagramId)
        {
            return _diagramPoints.Where(dp => dp.DiagramId == diagramId);
        }

        /// <summary>
        /// The unit goes into both the point's own list and the flat list; ClearParagraphUnits
        /// empties only the flat one.
        /// </summary>
        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            LastAddedDiagramPoint.ParagraphUnits.Add(paragraphUnit);
            _paragraphUnits.Add(paragraphUnit);
        }

        public void ClearParagraphUnits()
        {
            _paragraphUnits.Clear();
        }

        /// <summary>
        /// Points already present, as judged by Contains, are skipped, so the last entry stays the
        /// last distinct point added.
        /// </summary>
        public virtual void AddDiagramPoint(DiagramPoint diagramPoint)
        {
            if (!_diagramPoints.Contains(diagramPoint))
            {
                _diagramPoints.Add(diagramPoint);
            }
        }

        public virtual void ClearDiagramPoints(string diagramId)
        {
            _diagramPoints.RemoveAll(dp => dp.DiagramId == diagramId);
        }

        public virtual void ClearStyleFormatting()
        {
            DiagramStyleFormattingGroup = null;
        }

        /// <summary>
        /// Dictionary.Add throws if the diagram id already has a fallback path.
        /// </summary>
        public void SetFallbackDataFilePath(string diagramId, string dataModelFileInFallback)
        {
            _fallbackDataFilePath.Add(diagramId, dataModelFileInFallback);
        }

        /// <summary>
        /// Drops the most recently added point without looking at its paragraph units, and does
        /// nothing on an empty list; since entries are distinct, Remove(Last()) removes exactly
        /// that entry.
        /// </summary>
        public void RemoveEmptyDiagramPoint()
        {
            if (!_diagramPoints.Any())
            {
                return;
            }

            _diagramPoints.Remove(_diagramPoints.Last());
        }
    }
}
