/*
 * Maps a parsed table row to the service's generic pair-tag method rather than to a table-specific
 * one. It sends only the entity type together with a fixed label.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContextInformation
{
    /// <summary>
    /// Forwards table row entities to the service as a pair tag labelled garletor:table-row.
    /// </summary>
    internal class TableRowContextInformationConsumer : IContextInformationConsumer
    {
        private readonly ContextInformationService _contextInformationService;

        public TableRowContextInformationConsumer(ContextInformationService contextInformationService)
        {
            _contextInformationService = contextInformationService;
        }

        public virtual void Consume(Entity entity)
        {
            // Only the entity type and the fixed label reach the service. No heading-reset variant
            // is called here, unlike in the table cell consumer.
            _contextInformationService.ProcessContextAndStructureInformationForPairTag(entity.EntityType, "garletor:table-row");
        }
    }
}
