/*
 * Collects footnote paragraph units in a FootnoteParserContext. ProcessParagraphUnit hands each
 * unit to the context's Add method, and ParagraphUnits returns the context's list, so every read
 * reflects all units handled so far.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers
{
    internal class FootnoteBilingualContentHandler : BilingualContentHandler
    {
        private readonly FootnoteParserContext _footnoteParserContext;

        public FootnoteBilingualContentHandler(FootnoteParserContext footnoteParserContext)
        {
            _footnoteParserContext = footnoteParserContext;
        }

        public override List<IParagraphUnit> ParagraphUnits { get { return _footnoteParserContext.ParagraphUnits; } }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _footnoteParserContext.Add(paragraphUnit);
        }
    }
}
