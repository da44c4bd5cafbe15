/*
 * Acts on an mc:Fallback entity according to the recorded AlternateContentType. For illustrations
 * it tracks, on IllustrationParserContext, whether the fallback is open. For symbols it forwards
 * the entity to FallbackForSymExConsumer. Unlike the fallback dispatch route, it does not mark the
 * entity handled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class AlternateContentFallbackRoute : IRoute<Entity>
	{
		private readonly IllustrationParserContext _illustrationParserContext;
		private readonly FallbackForSymExConsumer _fallbackForSymExConsumer;
		private readonly AlternateContentContext _alternateContentContext;

		public AlternateContentFallbackRoute(
			IllustrationParserContext illustrationParserContext, 
			FallbackForSymExConsumer fallbackForSymExConsumer, 
			AlternateContentContext alternateContentContext)
		{
			_illustrationParserContext = illustrationParserContext;
			_fallbackForSymExConsumer = fallbackForSymExConsumer;
			_alternateContentContext = alternateContentContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "mc:Fallback";
		}

		public void Handle(Entity entity)
		{
			switch (_alternateContentContext.AlternateContentType)
			{
				case AlternateContentType.Illustration:
					// The flag is set to true on the opening tag and back to false on any other
					// tag, such as the closing one, so it reads true between the two.
					_illustrationParserContext.AlternateContentFallbackEntityProcessed = entity.IsStartTag();
					break;
				case AlternateContentType.Symbol:
					_fallbackForSymExConsumer.Consume(entity);
					break;
			}
		}
	}
}
