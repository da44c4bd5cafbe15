/*
 * Passes each paragraph entity given to this consumer on to the shared context-information
 * service. The service receives only the entity type, so the opening and the closing of a
 * paragraph reach it through the same call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContextInformation
{
    internal class ParagraphContextInformationConsumer : IContextInformationConsumer
    {
        private readonly ContextInformationService _contextInformationService;

        public ParagraphContextInformationConsumer(ContextInformationService contextInformationService)
        {
            _contextInformationService = contextInformationService;
        }

        public virtual void Consume(Entity entity)
        {
            // Only the entity type is forwarded; the entity's name and value are not used.
            _contextInformationService.ProcessContextInformationForParagraph(entity.EntityType);
        }
    }
}
