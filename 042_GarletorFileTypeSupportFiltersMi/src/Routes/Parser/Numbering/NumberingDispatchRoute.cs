/*
 * Claims the numbering entity, marks it as handled, and passes its entity type with the numbering
 * dispatch configuration to the active dispatch routes service. That configuration is what brings
 * the num and level routes into play.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class NumberingDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly DocxParserContext _docxParserContext;
        private readonly NumberingDispatchConfiguration _numberingDispatchConfiguration;

        public NumberingDispatchRoute(DocxParserContext docxParserContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            NumberingDispatchConfiguration numberingDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _numberingDispatchConfiguration = numberingDispatchConfiguration;
        }

        /// <summary>
        /// Only the local name is tested, so the opening and closing numbering tags both reach the
        /// service, each with its own entity type.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("numbering");
        }

        public void Handle(Entity entity)
        {
            // The entity is marked as handled before dispatch so the parser context shows it as
            // taken.
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _numberingDispatchConfiguration);
        }
    }
}
