/*
 * Sends paragraph units found inside a content control to a ContentControlParserContext.
 * ProcessParagraphUnit appends each unit there, and ParagraphUnits returns whatever list the
 * context currently holds. After the context's PushState or PopState, the property returns a
 * different list than before.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers
{
    internal class ContentControlBilingualContentHandler : BilingualContentHandler
    {
        private readonly ContentControlParserContext _contentControlsContext;

        public override List<IParagraphUnit> ParagraphUnits
        {
            get { return _contentControlsContext.ParagraphUnits; }
        }

        public ContentControlBilingualContentHandler(ContentControlParserContext contentControlsContext)
        {
            _contentControlsContext = contentControlsContext;
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _contentControlsContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
