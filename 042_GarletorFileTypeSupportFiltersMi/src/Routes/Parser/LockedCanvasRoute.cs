/*
 * Hands each entity named as the locked canvas constant to the canvas consumer, so it is read the
 * same way as a canvas.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// A locked canvas (lc:lockedCanvas) in a drawing's graphic data is read as a canvas.
    /// </summary>
    internal class LockedCanvasRoute : IRoute<Entity>
    {
        private readonly CanvasConsumer _canvasConsumer;

        public LockedCanvasRoute(CanvasConsumer canvasConsumer)
        {
            _canvasConsumer = canvasConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // The full name, prefix included, is compared with the constant, with no end-tag
            // check.
            return entity.Name == Constants.IllustrationConstants.LockedCanvasName;
        }

        public void Handle(Entity entity)
        {
            // Unlike the dispatch routes, this route does not mark the entity handled; the
            // consumer gets it as is.
            _canvasConsumer.Consume(entity);
        }
    }
}
