/*
 * Sends the opening v:textpath tag of a visible run to TextPathConsumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class TextPathRoute : IRoute<Entity>
    {
        private readonly TextPathConsumer _textPathConsumer;
        private readonly TextVisibilityService _styleService;

        public TextPathRoute(TextPathConsumer textPathConsumer, TextVisibilityService styleService)
        {
            _textPathConsumer = textPathConsumer;
            _styleService = styleService;
        }

        public bool CanHandle(Entity entity)
        {
            // All three conditions must hold. The end tag, and any textpath in a run that
            // TextVisibilityService reports as hidden, are left to other routes; if none of them
            // handles it, WordDispatchRoute outputs the paragraph unit and publishes
            // EntityNotHandled.
            return entity.Name == "v:textpath" && entity.EntityType == EntityType.StartTag && !_styleService.IsCurrentRunHidden();
        }

        public void Handle(Entity entity)
        {
            _textPathConsumer.Consume(entity);
        }
    }
}
