/*
 * Captures the font children of a defRPr or endParaRPr element instead of letting them pass
 * straight through. A self-closing latin, ea, cs or sym element inside one of those scopes is
 * stored on FontMappingContext.CurrentDrawingFont and marked handled. The consumer then writes it
 * out on the parent's end tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping
{
    internal class FontMappingStyleFontRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly FontMappingContext _fontMappingContext;

        public FontMappingStyleFontRoute(DispatchContext dispatchContext, 
            EntityScopeContext entityScopeContext, 
            FontMappingContext fontMappingContext)
        {
            _dispatchContext = dispatchContext;
            _dispatchContext = dispatchContext;
            _entityScopeContext = entityScopeContext;
            _fontMappingContext = fontMappingContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Only self-closing elements are taken, so a font element that has content is declined
            // here.
            if (!entity.IsEmptyTag())
            {
                return false;
            }

            // Tests the enclosing scope, not the entity itself: for a self-closing latin element
            // inside defRPr, CurrentScope is defRPr. Already handled entities are also declined.
            return (_entityScopeContext.CurrentScope.LocalName == "defRPr" ||
                    _entityScopeContext.CurrentScope.LocalName == "endParaRPr") && !_dispatchContext.IsEntityHandled;
        }

        public void Handle(Entity entity)
        {
            // Relies on the consumer having set CurrentDrawingFont on the parent's start tag. Each
            // recognised name marks the entity handled, so FontMappingDefaultRunPropertiesRoute
            // skips it. Any other self-closing child is left unhandled.
            if (entity.LocalName == "latin")
            {
                _fontMappingContext.CurrentDrawingFont.LatinFontTypeEntity = entity;
                _dispatchContext.SetEntityHandled();
                return;
            }

            if (entity.LocalName == "ea")
            {
                _fontMappingContext.CurrentDrawingFont.EastAsianFontTypeEntity = entity;
                _dispatchContext.SetEntityHandled();
                return;
            }

            if (entity.LocalName == "cs")
            {
                _fontMappingContext.CurrentDrawingFont.ComplexScriptFontTypeEntity = entity;
                _dispatchContext.SetEntityHandled();
                return;
            }

            if (entity.LocalName == "sym")
            {
                _fontMappingContext.CurrentDrawingFont.SymbolFontEntity = entity;
                _dispatchContext.SetEntityHandled();
            }
        }
    }
}
