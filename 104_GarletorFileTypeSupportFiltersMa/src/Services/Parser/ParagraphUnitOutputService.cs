/*
 * Hands a finished paragraph unit to the bilingual content handler, then sends the queued
 * sub-paragraph units right after it. Before handing it over, it stamps the unit's default context
 * with the parser's block index, the number of queued sub-paragraph units and the current
 * formatting. It shares state with the parser: each call cleans the paragraph unit context's
 * containers and empties the parser context's sub-paragraph list. That state must therefore be
 * filled for the current paragraph before Output runs.
 */
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Parser
{
    class ParagraphUnitOutputService : IParagraphUnitOutputService
    {
        private readonly IBilingualContentHandler _bilingualContentHandler;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly ParserContext _parserContext;

        public ParagraphUnitOutputService(IBilingualContentHandler bilingualContentHandler,
            ParagraphUnitContext paragraphUnitContext, ParserContext parserContext)
        {
            _bilingualContentHandler = bilingualContentHandler;
            _paragraphUnitContext = paragraphUnitContext;
            _parserContext = parserContext;
        }

        public void Output(IParagraphUnit paragraphUnit = null)
        {
            // Without an argument, the unit currently held by the paragraph unit context is
            // output.
            paragraphUnit = paragraphUnit ?? _paragraphUnitContext.ParagraphUnit;
            // Invariant culture writes the number the same way in any locale.
            paragraphUnit.SetDefaultContextMetadata("BlockIndex", _parserContext.BlockIndex.ToString(CultureInfo.InvariantCulture));
            // Counted before OutputSubParagraphUnits clears the list, so it equals the number of
            // sub-units sent right after this one.
            paragraphUnit.SetDefaultContextMetadata("NumberOfSubParagraphs", _parserContext.SubParagraphUnits.Count.ToString(CultureInfo.InvariantCulture));
            paragraphUnit.DefaultContext().DefaultFormatting = _parserContext.GetCurrentParagraphUnitFormatting();
            _bilingualContentHandler.ProcessParagraphUnit(paragraphUnit);
            _paragraphUnitContext.CleanContainers();
            OutputSubParagraphUnits();
        }

        private void OutputSubParagraphUnits()
        {
            if(!_parserContext.SubParagraphUnits.Any())
                return;

            foreach (var subParagraphUnit in _parserContext.SubParagraphUnits)
            {
                _bilingualContentHandler.ProcessParagraphUnit(subParagraphUnit);
            }

            // Clearing keeps these sub-units from being sent again after the next paragraph unit.
            _parserContext.SubParagraphUnits.Clear();
        }
    }
}
