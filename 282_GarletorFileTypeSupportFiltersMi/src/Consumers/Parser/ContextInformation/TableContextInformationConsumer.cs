/*
 * One of a family of consumers that each map a parsed table element to a single service call. This
 * one uses the table-specific method and passes the entity type, so opening and closing tags
 * arrive through the same path.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContextInformation
{
    /// <summary>
    /// Forwards table entities to the service under the garletor:table label, for table context and
    /// structure.
    /// </summary>
    internal class TableContextInformationConsumer : IContextInformationConsumer
    {
        private readonly ContextInformationService _contextInformationService;

        public TableContextInformationConsumer(ContextInformationService contextInformationService)
        {
            _contextInformationService = contextInformationService;
        }

        public virtual void Consume(Entity entity)
        {
            // The label is a fixed string; the entity's name and value are ignored.
            _contextInformationService.ProcessContextAndStructureInformationForTable(entity.EntityType, "garletor:table");
        }
    }
}
