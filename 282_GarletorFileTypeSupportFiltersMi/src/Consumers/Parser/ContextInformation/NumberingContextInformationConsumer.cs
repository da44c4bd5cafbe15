/*
 * Adds list item context information for numbering entities found in document content.
 * NumberingService decides what counts as a numbering entity, and EntityScopeContext tells where
 * the parser currently is in the markup.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContextInformation
{
    internal class NumberingContextInformationConsumer 
    {
        private readonly ContextInformationService _contextInformationService;
        private readonly EntityScopeContext _scopeContext;
        private readonly NumberingService _numberingService;

        public NumberingContextInformationConsumer(ContextInformationService contextInformationService, EntityScopeContext scopeContext, NumberingService numberingService)
        {
            _scopeContext = scopeContext;
            _contextInformationService = contextInformationService;
            _numberingService = numberingService;
        }

        public void Consume(Entity entity)
        {
            if (!CanConsume(entity))
                return;

            _contextInformationService.ProcessContextInformationForListItem();
        }

        /// <summary>
        /// Numbering found under the w:style, w:pPr, w:numPr scope is left out, so numbering
        /// properties inside a style definition give no list item context. Only numbering entities
        /// outside that scope pass.
        /// </summary>
        private bool CanConsume(Entity entity)
        {
            return _numberingService.IsNumberingEntity(entity) 
                && !_scopeContext.IsInScope("w:style", "w:pPr", "w:numPr");
        }
    }
}
