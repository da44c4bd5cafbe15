using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    /// <summary>
    /// In this set of routes Run elements are extracted from StringItem element.
    /// In case there more Run elements (variations in text formatting), this route
    /// will trick ActiveDispatchProcessService to start analysing new Run, so 
    /// unique formatting is applied. From that aspect Si element can be considered
    /// as brake in formatting, e.g. text in inline string with different formatting
    /// will be seen as different tags by Studio, so merge needs to be done to fix that
    /// caused with GARLETOR bug
    /// 
    /// Sample of Si element with string item text
    /// <si><r><t>t</t></r><r><rPr><sz val="11"/><color theme="1"/><rFont val="Calibri"/><family val="2"/><scheme val="minor"/></rPr><t>3000</t></r></si>
    /// </summary>
    internal class StringItemRunDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly StringItemRunDispatchConfiguration _stringItemRunDispatchConfiguration;

        public StringItemRunDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, 
            StringItemRunDispatchConfiguration stringItemRunDispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _stringItemRunDispatchConfiguration = stringItemRunDispatchConfiguration;
        }

        /// <summary>
        /// Accepts both start and end tags of r, so the nested dispatch is entered for each of
        /// them.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.IsStartTag() && !entity.IsEndTag())
            {
                return false;
            }

            if (entity.LocalName != "r")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Activate dispatch service for this new element. At this point, entity (whether it is start or end tag)
        /// is routed to other routes that know how to handle it. Important thing to notice here: both start and end tag
        /// are processed when Process is called, which is very different realising that IRoute<Entity> handles only one entity
        /// at the time
        /// </summary>
        /// <param name="entity"></param>
        public void Handle(Entity entity)
        {
            // Re-enters dispatch with this route's own configuration, which again contains this
            // route, so a nested r would be dispatched the same way.
            _activeDispatchRoutesService.Process(entity.EntityType, _stringItemRunDispatchConfiguration);
        }
    }
}
