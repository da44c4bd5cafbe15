/*
 * Decides whether a content control's content is hidden by checking w:rStyle and w:vanish
 * entities, and writes the result to the shared ContentControlParserContext. A run style counts
 * only when it resolves to a style marked hidden. The flag is set to true only when the common
 * settings do not ask for hidden text to be extracted for translation.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls.StructureDocumentProperties
{
    internal class SdtHiddenAttributeRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly StyleContext _styleContext;
        private readonly ContentControlParserContext _contentControlParserContext;

        public SdtHiddenAttributeRoute(DocxParserContext docxParserContext, StyleContext styleContext, ContentControlParserContext contentControlParserContext)
        {
            _docxParserContext = docxParserContext;
            _styleContext = styleContext;
            _contentControlParserContext = contentControlParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Accepts every entity, so Handle itself must ignore names other than w:rStyle and
            // w:vanish.
            return true;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name == "w:rStyle")
            {
                if (!entity.HasAttribute("w:val"))
                {
                    return;
                }

                var styleId = entity.GetAttributeByName("w:val").Value;
                var style = _styleContext.GetStyle(styleId);
                // If GetStyle returns null, or the style is not marked hidden, this comparison is
                // false and IsContentHidden is left unchanged.
                if (style?.HiddenElementIsTrue == true)
                {
                    // With ExtractHiddenTextForTranslation false the flag becomes true. With it
                    // true the flag is set to false, so the content stays translatable.
                    _contentControlParserContext.IsContentHidden = !_docxParserContext.CommonSettings.ExtractHiddenTextForTranslation;
                    return;
                }
            }

            // ReSharper disable once InvertIf
            if (entity.Name == "w:vanish")
            {
                _contentControlParserContext.IsContentHidden = !_docxParserContext.CommonSettings.ExtractHiddenTextForTranslation;
            }
        }
    }
}
