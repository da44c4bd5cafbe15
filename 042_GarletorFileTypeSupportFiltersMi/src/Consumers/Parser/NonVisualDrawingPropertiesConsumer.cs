/*
 * Fills in the identifying details of the illustration currently being parsed, taken from the
 * attributes of one markup element. The illustration comes from the shared
 * IllustrationParserContext, so whichever consumer started it must already have set
 * CurrentIllustration. Each field is written only while it is still empty, so the first element
 * that supplies a value wins.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class NonVisualDrawingPropertiesConsumer
    {
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly TextVisibilityService _styleService;

        public NonVisualDrawingPropertiesConsumer(IllustrationParserContext illustrationParserContext, TextVisibilityService styleService)
        {
            _illustrationParserContext = illustrationParserContext;
            _styleService = styleService;
        }

        public virtual void Consume(Entity entity)
        {
            // End tags carry no attributes, so only start and empty tags reach the copying below.
            if (entity.EntityType == EntityType.EndTag)
            {
                return;
            }
            IllustrationData illustrationData = _illustrationParserContext.CurrentIllustration;
            // First value wins: if Id is already "5", a later element with id "9" leaves it as
            // "5"; an empty attribute never clears a set value.
            if (string.IsNullOrEmpty(illustrationData.Id) && !string.IsNullOrEmpty(entity.GetAttributeValue("id")))
            {
                illustrationData.Id = entity.GetAttributeValue("id");
            }
            if (string.IsNullOrEmpty(illustrationData.Name) && !string.IsNullOrEmpty(entity.GetAttributeValue("name")))
            {
                illustrationData.Name = entity.GetAttributeValue("name");
            }
            // Title and description are captured together, only when the visibility service allows
            // translating alternative text and nothing has been stored yet; both attributes are
            // read even if one is missing.
            if (_styleService.IsAlternativeTextTranslatable() && !illustrationData.AlternativeText.HasData)
            {
                illustrationData.AlternativeText.Title = entity.GetAttributeValue("title");
                illustrationData.AlternativeText.Description = entity.GetAttributeValue("descr");
                // The element's position is kept with the text so it can be traced back to this
                // element.
                illustrationData.AlternativeText.EntityPosition = entity.Position;
            }
        }
    }
}
