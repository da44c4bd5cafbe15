using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    /// <summary>
    /// Keeps the title (w:alias) of the content control and offers it for translation as a
    /// paragraph of its own; the inner XML then refers to that paragraph (see
    /// SaveStructuredDocumentTagInnerXmlToContextRoute), and a locked control drops it again.
    /// </summary>
    internal class TitleRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly SubParagraphUnitService _subParagraphUnitService;

        public TitleRoute(ContentControlParserContext contentControlParserContext, SubParagraphUnitService subParagraphUnitService)
        {
            _contentControlParserContext = contentControlParserContext;
            _subParagraphUnitService = subParagraphUnitService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == ContentControlConstants.Title && entity.EntityType != EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            var title = entity.GetAttributeValueOrEmpty("w:val");
            _contentControlParserContext.Title = title;

            if (StringExtensions.IsNullOrWhiteSpace(title))
            {
                return;
            }

            _contentControlParserContext.TitleParagraphUnit = _subParagraphUnitService.CreateTextSubParagraphUnit(title,
                CustomContextDataFactory.CreateContentControlTitleContextData());
        }
    }
}
