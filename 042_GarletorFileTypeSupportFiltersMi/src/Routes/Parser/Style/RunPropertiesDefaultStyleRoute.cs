/*
 * Tracks the w:rPr element inside w:rPrDefault. Its start tag opens a fresh formatting group in
 * StyleContext, and its end tag saves what was gathered as the default run properties. Between the
 * two tags IsInsideRunProperties stays true, so ExtractStyleRoute feeds the child elements into
 * that group.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Style
{
    internal class RunPropertiesDefaultStyleRoute: IRoute<Entity>
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly StyleContext _styleContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public RunPropertiesDefaultStyleRoute(EntityScopeContext entityScopeContext,  StyleContext styleContext, GarletorFrameworkService garletorFrameworkService)
        {
            _entityScopeContext = entityScopeContext;
            _styleContext = styleContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public bool CanHandle(Entity entity)
        {
            // Both conditions must hold. A w:rPr outside w:rPrDefault is not handled here.
            if (_entityScopeContext.PreviousScope("w:rPrDefault") == null)
            {
                return false;
            }

            if (entity.Name != "w:rPr")
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Any entity type other than StartTag clears the flag, EndTag included.
            _styleContext.IsInsideRunProperties = entity.EntityType == EntityType.StartTag;

            if (entity.EntityType == EntityType.StartTag)
            {
                // A new group from GarletorFrameworkService replaces any earlier one, so the
                // default properties are gathered from empty.
                _styleContext.FormattingGroup = _garletorFrameworkService.CreateFormatting();
                return;
            }

            if (entity.EntityType == EntityType.EndTag)
            {
                // SaveDefaultRunProperties is called before ResetCurrentStyle, so saving sees the
                // group built since the start tag.
                _styleContext.SaveDefaultRunProperties();
                _styleContext.ResetCurrentStyle();
            }
        }
    }
}
