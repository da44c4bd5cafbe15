/*
 * Processes every entity that the scope context places inside a:rPr, the run properties of
 * DrawingML text. Handle first records or clears the complex formatting tag name in the shared
 * formatting context. It then marks the entity handled and lets the unsupported formatting
 * consumer see it. Finally it picks at most one specific consumer by name: font names, a:sym,
 * outline tags, or effect-list tags mapped to boolean formatting names. An entity that matches
 * none of these is seen only by the unsupported consumer.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingFormattingRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly FormattingContext _formattingContext;
		private readonly EntityScopeContext _scope;

		private readonly DrawingFontNameConsumer _drawingFontNameConsumer;
		private readonly FormattingWithStringValueConsumer _formattingWithStringValueConsumer;
		private readonly FormattingWithBooleanValueConsumer _formattingWithBooleanValueConsumer;
		private readonly DrawingTextOutlineConsumer _drawingTextOutlineConsumer;
		private readonly UnsupportedFormattingConsumer _unsupportedFormattingConsumer;

		public DrawingFormattingRoute(DocxParserContext docxParserContext,
			FormattingContext formattingContext,
			EntityScopeContext scope,
			UnsupportedFormattingConsumer unsupportedFormattingConsumer,
			DrawingFontNameConsumer drawingFontNameConsumer,
			FormattingWithStringValueConsumer formattingWithStringValueConsumer,
			FormattingWithBooleanValueConsumer formattingWithBooleanValueConsumer,
			DrawingTextOutlineConsumer drawingTextOutlineConsumer)
		{
			_docxParserContext = docxParserContext;
			_formattingContext = formattingContext;
			_scope = scope;
			_unsupportedFormattingConsumer = unsupportedFormattingConsumer;
			_drawingFontNameConsumer = drawingFontNameConsumer;
			_formattingWithStringValueConsumer = formattingWithStringValueConsumer;
			_formattingWithBooleanValueConsumer = formattingWithBooleanValueConsumer;
			_drawingTextOutlineConsumer = drawingTextOutlineConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			// Any entity with an enclosing a:rPr in scope is accepted, regardless of its name or
			// tag type.
			return _scope.PreviousScope("a:rPr") != null;
		}

		public void Handle(Entity entity)
		{
			// The complex formatting tag name is updated before any consumer runs. Consumers
			// therefore see it set on the start tag and already cleared on the matching end tag.
			SetFlagForProcessingComplexFormatting(entity);
			_docxParserContext.SetEntityHandled();
			_unsupportedFormattingConsumer.Consume(entity);
			ChooseConsumer(entity);
		}

		private void ChooseConsumer(Entity entity)
		{
			// The font list is checked first, so a name in that list never reaches the later
			// branches.
			if (WordDrawingFormattingConstants.SupportedFontEntities.Any(e => e == entity.Name))
			{
				_drawingFontNameConsumer.Consume(entity);
			}
			else if (entity.Name == "a:sym")
			{
				// The symbol font is stored as the string formatting SymbolTypeface, with typeface
				// passed as the source name.
				_formattingWithStringValueConsumer.Consume(entity, "SymbolTypeface", "typeface");
			}
			else
			{
				// Both a:prstDash and a:ln go to the outline consumer, which receives the whole
				// entity.
				if (entity.Name == "a:prstDash" || entity.Name == "a:ln")
				{
					_drawingTextOutlineConsumer.Consume(entity);
				}
				else
				{
					string formattingName;
					// If a name has no entry in the effect list mapping, it gets no specific
					// consumer. If it does have an entry, it is consumed as a boolean under the
					// mapped formatting name.
					if (WordDrawingFormattingConstants.EffectListFormattingTagsMapping.TryGetValue(entity.Name, out formattingName))
					{
						_formattingWithBooleanValueConsumer.Consume(entity, formattingName);
					}
				}
			}
		}

		/// <summary>
		/// When IsInScope reports that a start tag is in a:rPr scope, that tag's name is stored.
		/// The name stays until an end tag with the same name arrives, which resets it to an empty
		/// string. For example, an a:effectLst start tag stores a:effectLst, and its end tag clears
		/// it. Empty tags neither set nor clear the name.
		/// </summary>
		private void SetFlagForProcessingComplexFormatting(Entity entity)
		{
			if (_scope.IsInScope("a:rPr", entity.Name) && entity.EntityType == EntityType.StartTag)
			{
				_formattingContext.ComplexFormattingTagName = entity.Name;
			}

			if (entity.Name == _formattingContext.ComplexFormattingTagName && entity.EntityType == EntityType.EndTag)
			{
				_formattingContext.ComplexFormattingTagName = string.Empty;
			}
		}
	}
}
