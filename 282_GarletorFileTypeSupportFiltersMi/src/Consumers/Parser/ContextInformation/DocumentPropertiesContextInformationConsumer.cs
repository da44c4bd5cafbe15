/*
 * Handles a document property entity by passing its entity type to the context information service
 * together with a fixed document-property tag name. The service then processes context information
 * for a tag pair of that name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContextInformation
{
    internal class DocumentPropertiesContextInformationConsumer : IContextInformationConsumer
    {
        private readonly ContextInformationService _contextInformationService;

        public DocumentPropertiesContextInformationConsumer(ContextInformationService contextInformationService)
        {
            _contextInformationService = contextInformationService;
        }

        public virtual void Consume(Entity entity)
        {
            _contextInformationService.ProcessContextInformationForTagPair(entity.EntityType, "garletor:document-property");
        }
    }
}
