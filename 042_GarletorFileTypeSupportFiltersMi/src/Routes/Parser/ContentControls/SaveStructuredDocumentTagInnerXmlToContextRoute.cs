/*
 * Rebuilds a content control's inner XML as text. Each entity it receives is marked handled;
 * unless it is a w:sdt, w:sdtContent or w:lang element, its string form is appended to
 * ContentControlInnerXml. When a title paragraph unit exists, a w:alias element first gets an
 * attribute naming that unit's id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class SaveStructuredDocumentTagInnerXmlToContextRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly DocxParserContext _parserContext;

        public SaveStructuredDocumentTagInnerXmlToContextRoute(ContentControlParserContext contentControlParserContext, DocxParserContext parserContext)
        {
            _contentControlParserContext = contentControlParserContext;
            _parserContext = parserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            _parserContext.SetEntityHandled();

            // These entities are still marked handled above but are left out of the saved XML: the
            // two sdt wrappers and the language tag.
            if (entity.Name == "w:sdtContent" || entity.Name == "w:sdt" || entity.Name == "w:lang")
            {
                return;
            }

            AppendEntityToInnerXml(entity);
        }

        private void AppendEntityToInnerXml(Entity entity)
        {
            // Without a title paragraph unit, the alias is appended unchanged like any other
            // entity.
            if (entity.Name == "w:alias" && _contentControlParserContext.TitleParagraphUnit != null)
            {
                AppendTitleSurrogateToInnerXml(entity);
            }
            else
            {
                _contentControlParserContext.ContentControlInnerXml.Append(entity.ToString());
            }
        }

        private void AppendTitleSurrogateToInnerXml(Entity entity)
        {
            // The added "paragraph" attribute ties the saved alias to the title paragraph unit
            // through its ParagraphUnitId.
            entity.AddAttribute("paragraph", _contentControlParserContext.TitleParagraphUnit.Properties.ParagraphUnitId.Id);
            _contentControlParserContext.ContentControlInnerXml.Append(entity.ToString());
        }
    }
}
