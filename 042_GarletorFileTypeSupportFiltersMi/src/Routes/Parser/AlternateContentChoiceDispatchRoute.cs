/*
 * Sends an mc:Choice entity to one of two dispatch configurations. The configuration is picked by
 * the AlternateContentType stored in AlternateContentContext, which AlternateContentChoiceRoute
 * sets when it sees an opening mc:Choice. The name test does not check the tag kind, so both
 * opening and closing tags reach Handle.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.SymbolExtension;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class AlternateContentChoiceDispatchRoute : IRoute<Entity>
	{
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly AlternateContentChoiceDispatchConfiguration _alternateContentChoiceDispatchConfiguration;
		private readonly ChoiceOfSymbolExtensionDispatchConfiguration _symbolExtensionConfiguration;
		private readonly DocxParserContext _context;
		private readonly AlternateContentContext _alternateContentContext;

		public AlternateContentChoiceDispatchRoute(
			DocxParserContext context,
			ActiveDispatchRoutesService activeDispatch,
			AlternateContentChoiceDispatchConfiguration alternateContentChoiceDispatchConfiguration, 
			ChoiceOfSymbolExtensionDispatchConfiguration symbolExtensionConfiguration,
			AlternateContentContext alternateContentContext)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_alternateContentChoiceDispatchConfiguration = alternateContentChoiceDispatchConfiguration;
			_symbolExtensionConfiguration = symbolExtensionConfiguration;
			_alternateContentContext = alternateContentContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "mc:Choice";
		}

		public void Handle(Entity entity)
		{
			// The entity is marked handled before the switch, so it stays marked even when the
			// type matches neither case and nothing is dispatched.
			_context.SetEntityHandled();

			switch (_alternateContentContext.AlternateContentType)
			{
				case AlternateContentType.Illustration:
					// Illustration choices use the alternate-content choice configuration. Symbol
					// choices use the symbol-extension configuration. Both pass only the entity's
					// type.
					_activeDispatch.Process(entity.EntityType, _alternateContentChoiceDispatchConfiguration);
					break;
				case AlternateContentType.Symbol:
					_activeDispatch.Process(entity.EntityType, _symbolExtensionConfiguration);
					break;
			}
		}
	}
}
