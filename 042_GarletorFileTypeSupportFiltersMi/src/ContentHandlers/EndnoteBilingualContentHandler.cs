/*
 * Collects endnote paragraph units in an EndnoteParserContext. ProcessParagraphUnit passes each
 * unit to the context's Add method, and ParagraphUnits returns the context's list, so every read
 * reflects all units handled so far.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers
{
    internal class EndnoteBilingualContentHandler : BilingualContentHandler
    {
        private readonly EndnoteParserContext _endnoteParserContext;

        public override List<IParagraphUnit> ParagraphUnits {get{return _endnoteParserContext.ParagraphUnits;}}

        public EndnoteBilingualContentHandler(EndnoteParserContext endnoteParserContext)
        {
            _endnoteParserContext = endnoteParserContext;
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _endnoteParserContext.Add(paragraphUnit);
        }
    }
}
