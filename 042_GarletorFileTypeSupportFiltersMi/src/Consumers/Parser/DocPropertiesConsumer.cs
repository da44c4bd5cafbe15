/*
 * Fills in the identity and alternative text of the illustration currently being parsed, taken
 * from a document-properties element. On a start or empty tag, it copies the id and name
 * attributes onto the illustration held by the illustration parser context. End tags are ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class DocPropertiesConsumer
    {
        private readonly
            IllustrationParserContext _illustrationParserContext;

        /// <summary>
        /// Despite its name, this field holds the text visibility service, and it is used only to
        /// ask whether alternative text is translatable.
        /// </summary>
        private readonly
            TextVisibilityService _styleService;

        public DocPropertiesConsumer(
            IllustrationParserContext illustrationParserContext,
            TextVisibilityService styleService)
        {
            _illustrationParserContext = illustrationParserContext;
            _styleService = styleService;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag ||
                entity.EntityType == EntityType.EmptyTag)
            {
                var currentIllustration = _illustrationParserContext.CurrentIllustration;
                currentIllustration.Id = entity.GetAttributeValue("id");
                currentIllustration.Name = entity.GetAttributeValue("name");
                // Title, description and entity position are copied only when alternative text is
                // translatable and the illustration has no alternative text data yet, so data
                // already present is not overwritten here.
                if (_styleService.IsAlternativeTextTranslatable() &&
                    !currentIllustration.AlternativeText.HasData)
                {
                    currentIllustration.AlternativeText.Title = entity.GetAttributeValue("title");
                    currentIllustration.AlternativeText.Description = entity.GetAttributeValue("descr");
                    currentIllustration.AlternativeText.EntityPosition = entity.Position;
                }
            }
        }
    }
}
