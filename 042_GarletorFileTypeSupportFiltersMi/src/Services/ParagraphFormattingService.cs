/*
 * Parses raw paragraph-properties markup into entities, then asks the caller's builder for
 * paragraph formatting built from them. The builder is passed in on each call, so one instance
 * serves any builder, and the parser is its only state.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
	internal class ParagraphFormattingService
	{
		private readonly ParseStringToEntitiesService _parseStringToEntitiesService;

		public ParagraphFormattingService(ParseStringToEntitiesService parseStringToEntitiesService)
		{
			_parseStringToEntitiesService = parseStringToEntitiesService;
		}

		public virtual string ProcessParagraphFormatting(IParagraphFormattingBuilder paragraphFormattingBuilder, string paragraphPropertiesContent)
		{
			List<Entity> paragraphProperties = _parseStringToEntitiesService.ParseStreamToEntities(paragraphPropertiesContent);
			// The result is whatever the builder returns for these entities; this service adds no
			// checks of its own.
			return paragraphFormattingBuilder.GetParagraphFormattingIfExists(paragraphProperties);
		}
	}
}
