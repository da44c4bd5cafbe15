using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ExtendedRoutes
{
    /// <summary>
    /// Keeps the markup inside the paragraph's properties (w:pPr) as it was read: the writer
    /// writes the properties again from it (as the paragraph unit's "ParagraphFormatting").
    /// </summary>
    internal class SaveParagraphPropertiesInnerXmlToContextRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;

        public SaveParagraphPropertiesInnerXmlToContextRoute(DocxParserContext docxParserContext)
        {
            _docxParserContext = docxParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // The closing w:pPr is not part of the inner markup.
            return !(entity.Name == "w:pPr" && entity.IsEndTag());
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            _docxParserContext.ParagraphProperties.Append(entity.ToString());
        }
    }
}
