/*
 * Extracts text inside DrawingML runs from text entities and empty tags found within an a:r / a:t
 * scope. Each match is marked handled, and then the current container, read as a tag pair, decides
 * the path. A font that FormattingService reports as special, or a SymbolTypeface metadata value,
 * sends the entity to SpecialFontConsumer with that font name. Anything else goes to TextConsumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingTextRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly EntityScopeContext _scope;
		private readonly TextConsumer _textConsumer;
		private readonly SpecialFontConsumer _specialFontConsumer;
		private readonly FormattingService _formattingService;

		public DrawingTextRoute(DocxParserContext docxParserContext,
								EntityScopeContext scope,
								TextConsumer textConsumer,
								SpecialFontConsumer specialFontConsumer,
								FormattingService formattingService)
		{
			_docxParserContext = docxParserContext;
			_scope = scope;
			_textConsumer = textConsumer;
			_specialFontConsumer = specialFontConsumer;
			_formattingService = formattingService;
		}

		public bool CanHandle(Entity entity)
		{
			return IsRegularText(entity) || IsSpacingText(entity);
		}

		public void Handle(Entity entity)
		{
			_docxParserContext.SetEntityHandled();
			// The as cast yields null when the current container is not a TagPair.
			var tagPair = _docxParserContext.CurrentContainer as TagPair;

			if (HandleSpecialFont(entity, tagPair))
			{
				return;
			}

			_textConsumer.Consume(entity);
		}

		private bool HandleSpecialFont(Entity entity, ITagPair tagPair)
		{
			// The special-font check comes first, and the SymbolTypeface metadata is looked up
			// only when the run font is not special.
			var fontName = tagPair.GetFontName();

			if (_formattingService.IsSpecialFont(fontName))
			{
				_specialFontConsumer.Consume(entity, tagPair.GetFontName());
				return true;
			}

			var symbolTypeFace = GetSymbolTypeface(tagPair);
			// An empty or null typeface means no symbol font applies, so the caller falls back to
			// TextConsumer.
			if (!string.IsNullOrEmpty(symbolTypeFace))
			{
				_specialFontConsumer.Consume(entity, symbolTypeFace);
				return true;
			}

			return false;
		}

		private bool IsRegularText(Entity entity)
		{
			return entity.EntityType == EntityType.Text &&
				   _scope.IsInScope("a:r", "a:t");
		}

		private bool IsSpacingText(Entity entity)
		{
			// Empty tags inside a:t go through the same special-font and text handling as regular
			// text.
			return entity.EntityType == EntityType.EmptyTag &&
				   _scope.IsInScope("a:r", "a:t");
		}

		private string GetSymbolTypeface(ITagPair tagPair)
		{
			// A null tag pair gives null here, which HandleSpecialFont treats as no symbol
			// typeface.
			return tagPair?.StartTagProperties.GetMetaData("SymbolTypeface");
		}
	}
}
