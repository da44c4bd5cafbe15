/*
 * Passes each defRPr entity to the presentation font-mapping consumer unless the shared dispatch
 * context already marks the current entity as handled. The route reads that flag but never sets
 * it, so an entity it accepts is not marked handled by this route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal class FontMappingDefaultRunPropertiesRoute : IRoute<Entity>
    {
        private readonly PresentationFontMappingConsumer _presentationFontMappingConsumer;
        private readonly DispatchContext _dispatchContext;

        public FontMappingDefaultRunPropertiesRoute(PresentationFontMappingConsumer presentationFontMappingConsumer, DispatchContext dispatchContext)
        {
            _presentationFontMappingConsumer = presentationFontMappingConsumer;
            _dispatchContext = dispatchContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("defRPr"))
            {
                return false;
            }

            // A route that already took the entity sets this flag; the list-level paragraph route
            // is one such route. Declining here keeps that entity from also being fed to font
            // mapping.
            if (_dispatchContext.IsEntityHandled)
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _presentationFontMappingConsumer.Consume(entity);
        }
    }
}
