/*
 * Chooses a dispatch configuration for an mc:Fallback entity, mirroring the mc:Choice dispatch
 * route. The choice comes from the AlternateContentType that AlternateContentChoiceRoute records
 * on AlternateContentContext. Illustration content uses the alternate-content fallback
 * configuration, and symbol content uses the symbol fallback configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.SymbolExtension;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class AlternateContentFallbackDispatchRoute : IRoute<Entity>
	{
		private readonly ActiveDispatchRoutesService _activeDispatch;
		/// <summary>
		/// Used only when the recorded type is Symbol.
		/// </summary>
		private readonly FallbackDispatchConfiguration _fallbackConfigurationForSymbols;
		private readonly AlternateContentContext _alternateContentContext;
		/// <summary>
		/// Used only when the recorded type is Illustration.
		/// </summary>
		private readonly AlternateContentFallbackDispatchConfiguration _alternateContentFallbackDispatchConfiguration;
		private readonly DocxParserContext _context;

		public AlternateContentFallbackDispatchRoute(
			DocxParserContext context, 
			ActiveDispatchRoutesService activeDispatch,
			AlternateContentFallbackDispatchConfiguration alternateContentFallbackDispatchConfiguration,
			FallbackDispatchConfiguration fallbackConfigurationForSymbols, 
			AlternateContentContext alternateContentContext)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_alternateContentFallbackDispatchConfiguration = alternateContentFallbackDispatchConfiguration;
			_fallbackConfigurationForSymbols = fallbackConfigurationForSymbols;
			_alternateContentContext = alternateContentContext;
		}

		public bool CanHandle(Entity entity)
		{
			// Both opening and closing tags match.
			return entity.Name == "mc:Fallback";
		}

		public void Handle(Entity entity)
		{
			// The entity is marked handled unconditionally, so a type other than Illustration or
			// Symbol leaves it handled with no dispatch.
			_context.SetEntityHandled();

			// The type is read when the fallback arrives, so it reflects whatever value was last
			// written to the context.
			switch (_alternateContentContext.AlternateContentType)
			{
				case AlternateContentType.Illustration:
					_activeDispatch.Process(entity.EntityType, _alternateContentFallbackDispatchConfiguration);
					break;
				case AlternateContentType.Symbol:
					_activeDispatch.Process(entity.EntityType, _fallbackConfigurationForSymbols);
					break;
			}
		}
	}
}
