/*
 * Records what kind of alternate content an mc:Choice opening tag holds, for the dispatch and
 * fallback routes that switch on AlternateContentContext.AlternateContentType.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class AlternateContentChoiceRoute : IRoute<Entity>
	{
		private readonly AlternateContentContext _alternateContentContext;
		private readonly SymbolExtensionContext _symbolExtensionContext;

		public AlternateContentChoiceRoute(SymbolExtensionContext symbolExtensionContext, AlternateContentContext alternateContentContext)
		{
			_symbolExtensionContext = symbolExtensionContext;
			_alternateContentContext = alternateContentContext;
		}

		public bool CanHandle(Entity entity)
		{
			// End tags are excluded, so only an opening mc:Choice changes the recorded type.
			return entity.Name == "mc:Choice" && !entity.IsEndTag();
		}

		public void Handle(Entity entity)
		{
			// The type is reset to Illustration first, so a Symbol value left by an earlier choice
			// does not carry over. Only entities that reference the symbol-extension prefix
			// override it, and those are also appended to the symbol-extension content.
			_alternateContentContext.AlternateContentType = AlternateContentType.Illustration;

			if (entity.HasReferenceToSymbolExtensionPrefix())
			{
				_alternateContentContext.AlternateContentType = AlternateContentType.Symbol;
				_symbolExtensionContext.Content.Append(entity);
			}
		}
	}
}
