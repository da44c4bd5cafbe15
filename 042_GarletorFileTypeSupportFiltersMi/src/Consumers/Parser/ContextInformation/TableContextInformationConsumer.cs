/*
 * Sends table entities to a table-specific service method with the "garletor:table" context. The
 * cell and row consumers use the generic tag-pair methods instead.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	/// <summary>
	/// Records table context and structure under "garletor:table" through a path kept separate from
	/// other tag pairs.
	/// </summary>
	internal class TableContextInformationConsumer : IContextInformationConsumer
    {
        readonly ContextInformationService _contextInformationService;

		public TableContextInformationConsumer(ContextInformationService contextInformationService)
		{
            _contextInformationService = contextInformationService;
		}

		public virtual void Consume(Entity entity)
        {
            // Only the entity type and the fixed context string reach the service. Whether heading
            // structure is reset for tables is decided inside
            // ProcessContextAndStructureInformationForTable, not here.
            _contextInformationService.ProcessContextAndStructureInformationForTable(entity.EntityType, "garletor:table");
        }
	}
}
