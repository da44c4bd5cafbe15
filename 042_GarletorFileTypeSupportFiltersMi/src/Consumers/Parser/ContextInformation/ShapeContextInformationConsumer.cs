/*
 * Forwards the entity type of each shape entity to the context service for shape context. The
 * class does not declare IContextInformationConsumer, and its Consume is not virtual, unlike most
 * consumers here.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	internal class ShapeContextInformationConsumer 
    {
        readonly ContextInformationService _contextInformationService;

		public ShapeContextInformationConsumer(ContextInformationService contextInformationService)
		{
            _contextInformationService = contextInformationService;
		}

		public void Consume(Entity entity)
        {
            _contextInformationService.ProcessContextInformationForShape(entity.EntityType);
        }
	}
}
