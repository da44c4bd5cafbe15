/*
 * Turns shape start and end tags into the illustration service's start and end steps. A start tag
 * opens an illustration of type Shape and the matching end tag closes it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
	internal class ShapeConsumer
	{
		private readonly IllustrationParserService _illustrationParserService;

		public ShapeConsumer(IllustrationParserService illustrationParserService)
		{
			_illustrationParserService = illustrationParserService;
		}

		public virtual void Consume(Entity entity)
		{
			if (entity.EntityType == EntityType.StartTag)
			{
				_illustrationParserService.PerformIllustrationStartedSteps(IllustrationType.Shape);
			}
			// Empty tags, and any other entity type, trigger neither step, so a self-closed shape
			// element never opens an illustration here.
			if (entity.EntityType == EntityType.EndTag)
			{
				_illustrationParserService.PerformIllustrationEndedSteps();
			}
		}
	}
}
