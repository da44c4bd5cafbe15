/*
 * Captures the character content of a text element inside a threaded comment. CanHandle accepts
 * text and CDATA entities only when the enclosing scope element has the local name text. Handle
 * converts the raw value with ConvertForward and stores the result in the shared
 * ThreadedCommentTextContext, where it takes on the current author, date and cell.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
    internal class ThreadedCommentTextRoute : IRoute<Entity>
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ThreadedCommentTextContext _threadedCommentTextContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public ThreadedCommentTextRoute(EntityScopeContext entityScopeContext, ThreadedCommentTextContext threadedCommentTextContext, XlsxTextConversionService xlsxTextConversionService)
        {
            _entityScopeContext = entityScopeContext;
            _threadedCommentTextContext = threadedCommentTextContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!(entity.EntityType == EntityType.Text || entity.EntityType == EntityType.CDATA))
            {
                return false;
            }

            // Character data under any other element is rejected here.
            var currentScopeElement = _entityScopeContext.CurrentScope;
            if (!currentScopeElement.LocalNameIs("text"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // Each text or CDATA entity is stored separately, so content split across several
            // entities becomes several stored entries.
            var value = _xlsxTextConversionService.ConvertForward(entity.Value);
            _threadedCommentTextContext.StoreText(value);
        }
    }
}
