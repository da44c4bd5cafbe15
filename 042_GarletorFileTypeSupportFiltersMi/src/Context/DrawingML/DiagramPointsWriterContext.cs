/*
 * Collects paragraph units during writing and returns those that belong to a given diagram point.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML
{
    internal class DiagramPointsWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;

        public DiagramPointsWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
        }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        /// <summary>
        /// Both metadata values must match, the point id and the diagram id, so units from another
        /// diagram reusing a point id are left out; results keep insertion order and are evaluated
        /// lazily.
        /// </summary>
        public virtual IEnumerable<IParagraphUnit> GetParagraphUnitsFor(DiagramPoint diagramPoint)
        {
            return _paragraphUnits.Where(p => p.GetDefaultContextMetadata("DiagramPointId") == diagramPoint.Id && p.GetDefaultContextMetadata(DrawingMLConstants.DiagramParagraphIdMetaKey) == diagramPoint.DiagramId);
        }
    }
}
