/*
 * Collects paragraph units handed to it and later returns those whose default context metadata
 * under IllustrationId equals a given location string; adding and querying share one in-memory
 * list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides
{
    internal class AlternativeTextWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;

        public AlternativeTextWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
        }

        public void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public List<IParagraphUnit> GetParagraphUnitsByLocation(string locationInfo)
        {
            // Scans the list in insertion order and returns a new list, which is empty rather than
            // null when nothing matches.
            return _paragraphUnits.FindAll(p => p.GetDefaultContextMetadata("IllustrationId") == locationInfo);
        }
    }
}
