/*
 * Turns StyleContext.IsInsideRunProperties on at a w:rPr start tag and off at any other w:rPr
 * entity, but only while a style id is set.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Style
{
    internal class RunPropertiesInStyleRoute : IRoute<Entity>
    {
        private readonly StyleContext _styleContext;

        public RunPropertiesInStyleRoute(StyleContext styleContext)
        {
            _styleContext = styleContext;
        }

        public bool CanHandle(Entity entity)
        {
            // StyleId is compared only with null, so an empty id still qualifies. A w:rPr seen
            // while StyleId is null is ignored here.
            return _styleContext.StyleId != null && entity.Name == "w:rPr";
        }

        public void Handle(Entity entity)
        {
            _styleContext.IsInsideRunProperties = entity.EntityType == EntityType.StartTag;
        }
    }
}
