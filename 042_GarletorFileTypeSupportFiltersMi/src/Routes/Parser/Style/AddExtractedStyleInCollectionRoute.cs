/*
 * At the end tag of each w:style element, moves the style gathered in StyleContext into its style
 * collection and clears the current-style state.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Style
{
    internal class AddExtractedStyleInCollectionRoute:IRoute<Entity>
    {
        private readonly StyleContext _styleContext;

        public AddExtractedStyleInCollectionRoute(StyleContext styleContext)
        {
            _styleContext = styleContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:style" && entity.EntityType == EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            AddTheExtractedStyleInCollection();
        }
        
        private void AddTheExtractedStyleInCollection()
        {
            // A null or empty StyleId means the style has no id, so its content is dropped rather
            // than stored.
            if (string.IsNullOrEmpty(_styleContext.StyleId))
            {
                _styleContext.ResetCurrentStyle();
                return;
            }
            _styleContext.AddCurrentStyleContentToStyles();
            // The reset runs on both paths, so data from one style cannot carry into the next
            // w:style.
            _styleContext.ResetCurrentStyle();
        }
    }
}
