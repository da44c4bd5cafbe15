/*
 * Routes run-property elements named defRPr or endParaRPr to PowerPointFontMappingConsumer. The
 * consumer resets the current drawing font on the start tag and writes the collected font children
 * on the end tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping
{
    internal class FontMappingDefaultRunPropertiesRoute : IRoute<Entity>
    {
        private readonly PowerPointFontMappingConsumer _pointFontMappingConsumer;
        private readonly DispatchContext _dispatchContext;
        public FontMappingDefaultRunPropertiesRoute(
            PowerPointFontMappingConsumer pointFontMappingConsumer,
            DispatchContext dispatchContext)
        {
            _pointFontMappingConsumer = pointFontMappingConsumer;
            _dispatchContext = dispatchContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Matches on local name only, so any namespace prefix qualifies. It declines entities
            // that another route, such as FontMappingStyleFontRoute, has already marked handled in
            // DispatchContext.
            return (entity.LocalNameIs("defRPr")
                 || entity.LocalNameIs("endParaRPr"))
                && !_dispatchContext.IsEntityHandled;
        }

        public void Handle(Entity entity)
        {
            _pointFontMappingConsumer.Consume(entity);
        }
    }
}
