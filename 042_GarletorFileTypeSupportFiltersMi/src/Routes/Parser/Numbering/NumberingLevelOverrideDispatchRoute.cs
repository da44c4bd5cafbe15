/*
 * Sets and clears the overridden level id on both sides of an lvlOverride element, then passes the
 * entity on to the active dispatch routes service with the level override configuration. Routes
 * such as LevelTextInLevelOverrideRoute and LevelPictureIdInLevelOverrideRoute read that id while
 * the element is open, so it has to be set on the start tag and reset on the end tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class NumberingLevelOverrideDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly DocxParserContext _docxParserContext;
        private readonly NumberingParserContext _numberingContext;
        private readonly NumberingLevelOverrideDispatchConfiguration _overrideConfiguration;

        public NumberingLevelOverrideDispatchRoute(NumberingParserContext numberingContext,
            ActiveDispatchRoutesService activeDispatchRoutesService, DocxParserContext docxParserContext,
            NumberingLevelOverrideDispatchConfiguration overrideConfiguration)
        {
            _numberingContext = numberingContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _docxParserContext = docxParserContext;
            _overrideConfiguration = overrideConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("lvlOverride");
        }

        public void Handle(Entity entity)
        {
            // Start and end tags are checked separately: the start tag stores the level id, and
            // the end tag resets it.
            if (entity.IsStartTag())
            {
                ExtractOvewrittenLevelId(entity);
            }
            if (entity.IsEndTag())
            {
                // The reset stops a later lvlOverride that has no w:ilvl from acting on the level
                // of the previous override.
                _numberingContext.ResetCurrentOverwrittenLevel();
            }
            // Both tags are marked as handled and dispatched whether or not an id was found.
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _overrideConfiguration);
        }

        private void ExtractOvewrittenLevelId(Entity entity)
        {
            var id = entity.GetAttributeValue("w:ilvl");
            // If w:ilvl is missing, no id is set on the start tag, and the override routes inside
            // have no level id from this element.
            if (!id.IsNullOrWhiteSpace())
            {
                _numberingContext.SetOverwrittenLevelId(id);
            }
        }
    }
}
