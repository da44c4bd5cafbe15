/*
 * Handles the sldLayout element of a slide layout part in two steps, both keyed by the layout id
 * held in SlideLayoutContext. When the opening tag arrives, the current master's placeholder
 * shapes are copied into that layout's template. When the closing tag arrives, every element
 * gathered in that template is passed to the slide content visitor. The start tag must therefore
 * be handled before the end tag, so that the template already holds the inherited shapes when it
 * is visited.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
    internal class SlideLayoutRoute : IRoute<Entity>
    {
        private readonly SlideMasterContext _slideMasterContext;
        private readonly SlideContentVisitor _slideContentVisitor;
        private readonly SlideTemplatesContext _slideTemplatesContext;
        private readonly SlideLayoutContext _slideLayoutContext;

        public SlideLayoutRoute(SlideMasterContext slideMasterContext, SlideTemplatesContext slideTemplatesContext, SlideLayoutContext slideLayoutContext, SlideContentVisitor slideContentVisitor)
        {
            _slideMasterContext = slideMasterContext;
            _slideContentVisitor = slideContentVisitor;
            _slideTemplatesContext = slideTemplatesContext;
            _slideLayoutContext = slideLayoutContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("sldLayout"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // The id is read once for both branches; an entity that is neither a start nor an end
            // tag does nothing.
            string id = _slideLayoutContext.CurrentSlideLayoutId;
            if (entity.IsStartTag())
            {
                // The master id comes from SlideMasterContext, so a master must already be current
                // when the layout's start tag is handled.
                string idMaster = _slideMasterContext.CurrentSlideMasterId;
                _slideTemplatesContext.InheritMasterPlaceholderShapesToSlideLayout(idMaster, id);
            }

            else if (entity.IsEndTag())
            {
                SlideLayoutTemplate layoutTemplate = _slideTemplatesContext.GetSlideLayoutTemplate(id);
                foreach (ISlideElement element in layoutTemplate.Content)
                {
                    element.AcceptVisitor(_slideContentVisitor);
                }
            }
        }
    }
}
