/*
 * Switches dispatch to the equation route set when an m:oMath entity arrives. The entity is
 * flagged as handled in DocxParserContext, and its tag type is passed with
 * OfficeMathDispatchConfiguration to ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    /// <summary>
    /// Receives a office math entity and all subsequent entities until the end of the current office math and dispatches them in the *Equation context.*
    /// </summary>
    internal class OfficeMathDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly OfficeMathDispatchConfiguration _officeMathDispatchConfiguration;

        public OfficeMathDispatchRoute(
            DocxParserContext docxParserContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            OfficeMathDispatchConfiguration officeMathDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _officeMathDispatchConfiguration = officeMathDispatchConfiguration;
        }

        /// <summary>
        /// There is no tag-type or scope check, so every m:oMath start and end tag matches,
        /// including one nested in m:oMathPara, unlike in OfficeMathRoute.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "m:oMath";
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before Process, and the entity's own type is forwarded
            // rather than a fixed start tag.
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _officeMathDispatchConfiguration);
        }
    }
}
