/*
 * Sends the entity type of each table row to the generic tag-pair method with the
 * "garletor:table-row" context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	/// <summary>
	/// Rows get the "garletor:table-row" context without touching the heading structure.
	/// </summary>
	internal class TableRowContextInformationConsumer : IContextInformationConsumer
    {
        readonly ContextInformationService _contextInformationService;

		public TableRowContextInformationConsumer(ContextInformationService contextInformationService)
		{
            _contextInformationService = contextInformationService;
		}

		public virtual void Consume(Entity entity)
        {
            // Rows use the non-resetting tag-pair path, while the cell consumer uses the resetting
            // one. As a result, heading structure is reset for each cell rather than for each row.
            _contextInformationService.ProcessContextInformationForTagPair(entity.EntityType, "garletor:table-row");
        }
	}
}
