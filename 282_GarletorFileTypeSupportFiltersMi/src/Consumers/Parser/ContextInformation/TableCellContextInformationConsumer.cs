/*
 * Forwards table cell entities to the shared context-information service under the fixed label
 * x-tm-table-cell, for both context and structure handling. The same call also resets the heading
 * structure that the service keeps.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContextInformation
{
    internal class TableCellContextInformationConsumer : IContextInformationConsumer
    {
        private readonly ContextInformationService _contextInformationService;

        public TableCellContextInformationConsumer(ContextInformationService contextInformationService)
        {
            _contextInformationService = contextInformationService;
        }

        public virtual void Consume(Entity entity)
        {
            // Unlike the row and table consumers, this one calls the variant that also resets the
            // heading structure.
            _contextInformationService.ProcessContextAndStructureInformationForTagPairAndResetHeadingStructure(entity.EntityType, "x-tm-table-cell");
        }
    }
}
