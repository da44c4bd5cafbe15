/*
 * Keeps every marginal paragraph unit it receives and serves them back filtered by worksheet path
 * and marginal type. Units keep their arrival order and are never removed, so repeated lookups can
 * return the same units.
 */
using System.Linq;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Marginals
{
    internal class MarginalsWriterContext
    {
        private readonly IList<IParagraphUnit> _paragraphUnits;

        public MarginalsWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
        }

        public void StoreParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public List<IParagraphUnit> GetParagraphUnits(string sheetRelativePath, string marginalType)
        {
            // Both metadata values are compared with ordinal string equality, and the result keeps
            // storage order. When nothing matches, the result is an empty list rather than null.
            return _paragraphUnits.Where(pu => 
                pu.GetDefaultContextMetadata(WorksheetConstants.SheetRelativePathMetaKey) == sheetRelativePath &&
                pu.GetDefaultContextMetadata(MarginalsConstants.MarginalParagraphUnitTypeMetaKey) == marginalType).ToList();
        }
    }
}
