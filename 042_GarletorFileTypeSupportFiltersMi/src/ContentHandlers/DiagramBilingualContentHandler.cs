/*
 * Stores diagram paragraph units in a DiagramParserContext and reads them back from it.
 * ProcessParagraphUnit adds each unit through the context.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers
{
    internal class DiagramBilingualContentHandler : BilingualContentHandler
    {
        private readonly DiagramParserContext _diagramParserContext;

        public override List<IParagraphUnit> ParagraphUnits
        {
            // The context's collection is cast to List, so the cast succeeds only when the object
            // behind it really is a List of paragraph units.
            get { return (List<IParagraphUnit>)_diagramParserContext.ParagraphUnits; }
        }

        public DiagramBilingualContentHandler(DiagramParserContext diagramParserContext)
        {
            _diagramParserContext = diagramParserContext;
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _diagramParserContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
