/*
 * Acts only on m:r entities: it marks the entity as handled in the processing context and then has
 * the active dispatch routes service process the entity's type with the math run dispatch
 * configuration. Every other entity passes through untouched.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation
{
    internal class MathRunDispatchRoute
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly MathRunDispatchConfiguration _mathRunDispatchConfiguration;

        public MathRunDispatchRoute(DocxParserProcessingContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService, MathRunDispatchConfiguration mathRunDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _mathRunDispatchConfiguration = mathRunDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "m:r")
            {
                return;
            }

            // Marked as handled before dispatching, so the flag is already set while the
            // configured routes run.
            _docxParserContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _mathRunDispatchConfiguration);
        }
    }
}
