/*
 * Passes each markup entity's type to the context information service so it can process shape
 * context; the consumer keeps no state beyond that service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContextInformation
{
    internal class ShapeContextInformationConsumer
    {
        private readonly ContextInformationService _contextInformationService;

        public ShapeContextInformationConsumer(ContextInformationService contextInformationService)
        {
            _contextInformationService = contextInformationService;
        }

        public void Consume(Entity entity)
        {
            // Only the entity type is forwarded; the entity's name and attributes are not used
            // here.
            _contextInformationService.ProcessContextInformationForShape(entity.EntityType);
        }
    }
}
