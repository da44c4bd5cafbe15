/*
 * Switches dispatch to the math-run route set when an m:r entity arrives. The entity is flagged as
 * handled in the shared DocxParserContext, and its tag type is passed with
 * MathRunDispatchConfiguration to ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    /// <summary>
    /// Receives a math run entity and all subsequent run entities until the end of the current run and dispatches them in the *MathRun context.*
    /// </summary>
    internal class MathRunDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly MathRunDispatchConfiguration _mathRunDispatchConfiguration;

        public MathRunDispatchRoute(
            DocxParserContext docxParserContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            MathRunDispatchConfiguration mathRunDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _mathRunDispatchConfiguration = mathRunDispatchConfiguration;
        }

        /// <summary>
        /// Matches the full prefixed name m:r with no tag-type check, so the closing run tag is
        /// forwarded as well.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "m:r";

        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before Process, and the entity's own type is forwarded, so a
            // start and an end of m:r are each dispatched as what they are.
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _mathRunDispatchConfiguration);
        }
    }
}
