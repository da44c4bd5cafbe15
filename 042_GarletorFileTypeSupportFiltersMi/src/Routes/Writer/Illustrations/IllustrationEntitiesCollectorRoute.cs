/*
 * Copies entities into a buffer held by the shared illustration writer buffer context, when one
 * exists for the entity's position. CanHandle looks the buffer up and caches it in a field, and
 * Handle adds to that cached buffer, so Handle must follow its own CanHandle call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Illustrations
{
    internal class IllustrationEntitiesCollectorRoute : IRoute<Entity>
    {
        private readonly IllustrationWriterBufferContext _illustrationWriterBufferContext;
        private EntitiesBufferInfo _currentBuffer;

        public IllustrationEntitiesCollectorRoute(IllustrationWriterBufferContext illustrationWriterBufferContext)
        {
            _illustrationWriterBufferContext = illustrationWriterBufferContext;
        }

        public bool CanHandle(Entity entity)
        {
            _currentBuffer = _illustrationWriterBufferContext.GetBuffer(entity.Position);
            // Entities already in the buffer are rejected, so the same entity is never added
            // twice.
            return _currentBuffer != null && !_currentBuffer.Entities.Contains(entity);
        }

        public void Handle(Entity entity)
        {
            _currentBuffer.Entities.Add(entity);
        }
    }
}
