/*
 * Marks table cell content with the "x-tm-table-cell" context, through the service path that also
 * resets heading structure.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	internal class TableCellContextInformationConsumer : IContextInformationConsumer
    {
        readonly ContextInformationService _contextInformationService;

		public TableCellContextInformationConsumer(ContextInformationService contextInformationService)
		{
            _contextInformationService = contextInformationService;
		}

		public virtual void Consume(Entity entity)
        {
            // Because this path resets heading structure, headings from outside the cell do not
            // carry into its content. The row consumer uses the non-resetting path instead.
            _contextInformationService.ProcessContextAndStructureInformationForTagPairAndResetHeadingStructure(entity.EntityType, "x-tm-table-cell");
        }
	}
}
