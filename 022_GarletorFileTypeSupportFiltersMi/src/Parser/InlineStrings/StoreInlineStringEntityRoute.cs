/*
 * Accepts any entity and appends it to the inline string being collected in InlineStringsContext,
 * so every entity that reaches it while an inline string is stored is kept.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
    internal class StoreInlineStringEntityRoute : IRoute<Entity>
	{
		private readonly InlineStringsContext _inlineStringsContext;

		public StoreInlineStringEntityRoute(InlineStringsContext inlineStringsContext)
		{
			_inlineStringsContext = inlineStringsContext;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			_inlineStringsContext.StoreEntity(entity);
		}
	}
}
