/*
 * Forwards each wpc:wpc entity, whatever its entity type, to CanvasConsumer and ignores every
 * other name. Unlike CanvasDispatchRoute, it does not set the handled flag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class CanvasRoute
    {
        private readonly CanvasConsumer _canvasConsumer;
        
        public CanvasRoute(CanvasConsumer canvasConsumer)
        {
            _canvasConsumer = canvasConsumer;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "wpc:wpc")
            {
                return;
            }
            _canvasConsumer.Consume(entity);
        }
    }
}
