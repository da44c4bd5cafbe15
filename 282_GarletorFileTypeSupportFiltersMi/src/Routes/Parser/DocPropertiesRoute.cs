/*
 * Passes each markup entity named wp:docPr to the docPr consumer and ignores every other entity.
 * Unlike the dispatch routes, it never marks the entity as handled in the parser context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class DocPropertiesRoute
	{
		private readonly DocPropertiesConsumer _docPropertiesConsumer;

		public DocPropertiesRoute(DocPropertiesConsumer docPropertiesConsumer)
		{
			_docPropertiesConsumer = docPropertiesConsumer;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "wp:docPr")
			{
				return;
			}

			_docPropertiesConsumer.Consume(entity);
		}
	}
}
