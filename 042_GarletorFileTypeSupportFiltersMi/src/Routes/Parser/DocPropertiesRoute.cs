/*
 * Hands every wp:docPr entity, whatever its tag kind, to DocPropertiesConsumer without any checks
 * or context changes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class DocPropertiesRoute : IRoute<Entity>
	{
		private readonly DocPropertiesConsumer _docPropertiesConsumer;

		public DocPropertiesRoute(DocPropertiesConsumer docPropertiesConsumer)
		{
			_docPropertiesConsumer = docPropertiesConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "wp:docPr";
		}

		public void Handle(Entity entity)
		{
			_docPropertiesConsumer.Consume(entity);
		}
	}
}
