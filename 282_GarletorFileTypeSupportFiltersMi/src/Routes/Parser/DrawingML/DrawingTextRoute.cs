/*
 * Takes text and whitespace entities found in the a:r and a:t scopes and sends each to one of two
 * consumers. After marking the entity handled, it treats the current container as a tag pair. If
 * the container's font name is a special font according to FormattingService, or its start tag
 * carries SymbolTypeface metadata, the special font consumer gets the entity along with that font
 * name. Otherwise the plain text consumer gets it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DrawingTextRoute
	{
		private readonly DocxParserProcessingContext _docxParserProcessingContext;
		private readonly EntityScopeContext _scope;
		private readonly TextConsumer _textConsumer;
		private readonly SpecialFontConsumer _specialFontConsumer;
		private readonly FormattingService _formattingService;

		public DrawingTextRoute(
			DocxParserProcessingContext docxParserProcessingContext,
			EntityScopeContext scope,
			TextConsumer textConsumer,
			SpecialFontConsumer specialFontConsumer,
			FormattingService formattingService)
		{
			_docxParserProcessingContext = docxParserProcessingContext;
			_scope = scope;
			_textConsumer = textConsumer;
			_specialFontConsumer = specialFontConsumer;
			_formattingService = formattingService;
		}

		public void Handle(Entity entity)
		{
			if (!IsRegularText(entity) && !IsSpacingText(entity))
			{
				return;
			}
			_docxParserProcessingContext.SetEntityHandled();

			// The as cast gives null when the current container is not a TagPair.
			var tagPair = _docxParserProcessingContext.CurrentContainer as TagPair;
			if (HandleSpecialFont(entity, tagPair))
			{
				return;
			}

			_textConsumer.Consume(entity);
		}

		private bool HandleSpecialFont(Entity entity, ITagPair tagPair)
		{
			var fontName = tagPair.GetFontName();
			// A special font wins over a symbol typeface: when both are present, the container's
			// font name is used and SymbolTypeface is never read.
			if (_formattingService.IsSpecialFont(fontName))
			{
				_specialFontConsumer.Consume(entity, tagPair.GetFontName());
				return true;
			}

			// Detect if it is at symbol level
			var symbolFontName = GetSymbolTypeface(tagPair);
			// Null or empty metadata means there is no symbol font, so false is returned and
			// Handle falls through to the regular text consumer.
			if (!string.IsNullOrEmpty(symbolFontName))
			{
				// Handle symbol
				_specialFontConsumer.Consume(entity, symbolFontName);
				return true;
			}

			return false;
		}

		private bool IsRegularText(Entity entity)
		{
			// InnerData and Whitespace differ only in entity type, and both must pass the same
			// a:r/a:t scope check.
			return entity.EntityType == EntityType.InnerData &&
				   _scope.IsInScope(new[] { "a:r", "a:t" });
		}

		private bool IsSpacingText(Entity entity)
		{
			return entity.EntityType == EntityType.Whitespace &&
				   _scope.IsInScope(new[] { "a:r", "a:t" });
		}

		private string GetSymbolTypeface(ITagPair tagPair)
		{
			// The ?. operator gives null for a null tag pair, and HandleSpecialFont treats that as
			// no symbol font.
			return tagPair?.StartTagProperties.GetMetaData("SymbolTypeface");
		}
	}
}
