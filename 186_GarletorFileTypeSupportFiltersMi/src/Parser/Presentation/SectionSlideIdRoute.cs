/*
 * Adds each slide listed inside a section to the current Section. The slide's id attribute is
 * turned into its relationship id through the shared PresentationContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class SectionSlideIdRoute : IRoute<Entity>
    {
        private readonly EntityScopeContext _scopeContext;
        private readonly SectionContext _sectionContext;
        private readonly PresentationContext _presentationContext;

        public SectionSlideIdRoute(EntityScopeContext scopeContext,
            SectionContext sectionContext,
            PresentationContext presentationContext)
        {
            _scopeContext = scopeContext;
            _sectionContext = sectionContext;
            _presentationContext = presentationContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Only sldId elements inside a section's sldIdLst qualify; sldId elements anywhere
            // else are left to other routes.
            if (!entity.LocalNameIs("sldId") || !_scopeContext.IsInScope("section", "sldIdLst"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            var slideId = entity.GetAttributeValue("id");
            // An entity whose id is missing or empty adds nothing to the section.
            if (!string.IsNullOrEmpty(slideId))
            {
                // Expects PresentationContext to already hold a reference for this slide id. Its
                // SlideRelationId, not the slide id, is what the section stores.
                var slideReference = _presentationContext.GetSlideReferenceBySlideId(slideId);
                _sectionContext.AddSlideRelationIdInCurentSection(slideReference.SlideRelationId);
            }
        }
    }
}
