/*
 * Sets DocxWriterContext.EntityWasAlreadyHandled back to false for every entity and does nothing
 * else. CustomTrackChangesEntitiesRoute sets that flag to true, and only this reset keeps the
 * value from carrying over to later entities, so this route's place in the route order decides
 * which entity the flag describes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class InitializeEntityWasAlreadyHandledRoute : IRoute<Entity>
    {
        private readonly DocxWriterContext _docxWriterContext;

        public InitializeEntityWasAlreadyHandledRoute(DocxWriterContext docxWriterContext)
        {
            _docxWriterContext = docxWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            _docxWriterContext.EntityWasAlreadyHandled = false;
        }
    }
}
