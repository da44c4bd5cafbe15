/*
 * Restores the previous ReferenceContentConsumer instance when an equation ends, using
 * SwitchCurrentInstanceService on the end tag of m:oMathPara or m:oMath.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    internal class OfficeMathReferenceContentRoute : IRoute<Entity>
    {
        private readonly SwitchCurrentInstanceService _switchCurrentInstanceService;

        public OfficeMathReferenceContentRoute(SwitchCurrentInstanceService switchCurrentInstanceService)
        {
            _switchCurrentInstanceService = switchCurrentInstanceService;
        }

        public bool CanHandle(Entity entity)
        {
            // Both equation elements match, but only their end tags cause any action; start tags
            // pass through Handle with no effect.
            return entity.Name == "m:oMathPara" || entity.Name == "m:oMath";
        }

        public void Handle(Entity entity)
        {
            // Only the tag type is needed, so the rest of the entity is not passed on.
            SwitchBackContentHandler(entity.EntityType);
        }

        private void SwitchBackContentHandler(EntityType entityType)
        {
            // Switch back for the reference content handler
            if (entityType == EntityType.EndTag)
                _switchCurrentInstanceService.SwitchBackToPreviousInstance<ReferenceContentConsumer>();
        }

    }
}
