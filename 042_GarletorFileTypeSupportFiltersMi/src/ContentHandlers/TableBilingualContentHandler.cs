/*
 * Routes each processed paragraph unit into the table parser context's list and returns that same
 * list as this handler's own. Parsed table content therefore accumulates in state shared through
 * the context.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers
{
    internal class TableBilingualContentHandler : BilingualContentHandler
    {
        private readonly TableParserContext _tableParserContext;

        public TableBilingualContentHandler(TableParserContext tableParserContext)
        {
            _tableParserContext = tableParserContext;
        }
        
        public override List<IParagraphUnit> ParagraphUnits
        {
            get { return _tableParserContext.ParagraphUnits; }
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Appends directly to the exposed list, so units appear in ParagraphUnits in
            // processing order.
            _tableParserContext.ParagraphUnits.Add(paragraphUnit);
        }
    }
}
