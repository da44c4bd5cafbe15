/*
 * Builds paragraph formatting from raw paragraph-properties markup. The string is parsed into a
 * list of entities by ParseStringToEntitiesService, and that list is passed to the given builder.
 * The builder's result is returned unchanged.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class ParagraphFormattingService
    {
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;

        public ParagraphFormattingService(ParseStringToEntitiesService parseStringToEntitiesService)
        {
            _parseStringToEntitiesService = parseStringToEntitiesService;
        }

        /// <summary>
        /// The builder decides what is returned when the entities contain no formatting; this
        /// method only parses and forwards.
        /// </summary>
        public virtual string ProcessParagraphFormatting(IParagraphFormattingBuilder paragraphFormattingBuilder, string paragraphPropertiesContent)
        {
            List<Entity> entities = _parseStringToEntitiesService.ParseStreamToEntities(paragraphPropertiesContent);
            return paragraphFormattingBuilder.GetParagraphFormattingIfExists(entities);
        }
    }
}
