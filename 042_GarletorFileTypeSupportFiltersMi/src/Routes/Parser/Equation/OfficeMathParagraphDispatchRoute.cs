/*
 * Switches dispatch to the equation-paragraph route set when an m:oMathPara entity arrives. The
 * entity is flagged as handled in the shared DocxParserContext, and its tag type is passed with
 * OfficeMathParagraphDispatchConfiguration to ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    /// <summary>
    /// Receives a office math paragraph entity and all subsequent entities until the end of the current office math paragraph and
    /// dispatches them in the *EquationParagraph context.*
    /// </summary>
    internal class OfficeMathParagraphDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly OfficeMathParagraphDispatchConfiguration _officeMathParagraphDispatchConfiguration;

        public OfficeMathParagraphDispatchRoute(
            DocxParserContext docxParserContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            OfficeMathParagraphDispatchConfiguration officeMathParagraphDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _officeMathParagraphDispatchConfiguration = officeMathParagraphDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Matches m:oMathPara start and end tags alike by the full prefixed name.
            return entity.Name == "m:oMathPara";
        }

        public void Handle(Entity entity)
        {
            // Flags the entity as handled in the shared context first, then forwards its own tag
            // type, so the paragraph's closing tag reaches Process as an end tag.
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _officeMathParagraphDispatchConfiguration);
        }
    }
}
