/*
 * Adds list-item context when a numbering entity appears in document content, and ignores
 * numbering that appears inside the styles part. CanConsume requires two things: NumberingService
 * must recognise the entity as numbering, and EntityScopeContext must report no enclosing
 * "w:styles" scope. The class does not declare IContextInformationConsumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	internal class NumberingContextInformationConsumer 
    {
        readonly ContextInformationService _contextInformationService;
        readonly EntityScopeContext _scopeContext;
        readonly NumberingService _numberingService;

        public NumberingContextInformationConsumer(
            ContextInformationService contextInformationService, 
            EntityScopeContext scopeContext,
			NumberingService numberingService)
		{
            _scopeContext = scopeContext;
			_contextInformationService = contextInformationService;
            _numberingService = numberingService;
		}

        public void Consume(Entity entity)
        {
            if (!CanConsume(entity))
            {
                return;
            }
            _contextInformationService.ProcessContextInformationForListItem();
        }

        private bool CanConsume(Entity entity) => _numberingService.IsNumberingEntity(entity) && IsNotInsideStylesFile();

     	/// <summary>
     	/// A null previous "w:styles" scope means parsing is not inside style definitions. List
     	/// context for numbering that comes from a style is added instead by the paragraph-styles
     	/// consumer through StyleContainsNumbering.
     	/// </summary>
     	private bool IsNotInsideStylesFile() => _scopeContext.PreviousScope("w:styles") == null;
	}
}
