/*
 * Sends run-property entities to consumers. a:rPr goes to the run properties consumer. The colour
 * elements a:srgbClr and a:schemeClr, plus a:sysClr only when it has a lastClr attribute, go to
 * the font colour consumer if they are within the a:rPr and a:solidFill scopes. Any recognised
 * name is marked handled, even when no consumer ran, and other names return unhandled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Formatting.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DrawingRunPropertiesRoute
	{
		private readonly DrawingRunPropertiesConsumer _drawingRunPropertiesConsumer;
		private readonly DocxParserProcessingContext _docxParserContext;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly DrawingFontColorConsumer _drawingFontColorConsumer;
		/// <summary>
		/// Scope names used in both IsInScope checks that decide whether a colour element counts as
		/// a font colour.
		/// </summary>
		private static readonly string[] ParentScopes = { "a:rPr", "a:solidFill" };

		public DrawingRunPropertiesRoute(
			DrawingFontColorConsumer drawingFontColorConsumer,
			DrawingRunPropertiesConsumer drawingRunPropertiesConsumer,
			DocxParserProcessingContext docxParserContext,
			EntityScopeContext entityScopeContext)
		{
			_drawingFontColorConsumer = drawingFontColorConsumer;
			_drawingRunPropertiesConsumer = drawingRunPropertiesConsumer;
			_docxParserContext = docxParserContext;
			_entityScopeContext = entityScopeContext;
		}

		public void Handle(Entity entity)
		{
			switch (entity.Name)
			{
				case "a:rPr":
					{
						_drawingRunPropertiesConsumer.Consume(entity);
						break;
					}
				case "a:srgbClr":
					{
						HandleFontColor(entity);
						break;
					}
				case "a:sysClr":
					{
						// An a:sysClr without lastClr still gets marked handled below, but nothing
						// is sent to the colour consumer.
						if (entity.HasAttribute("lastClr"))
						{
							HandleFontColor(entity);
						}
						break;
					}
				case "a:schemeClr":
					{
						HandleFontColor(entity);
						break;
					}
				default:
					{
						return;
					}
			}

			_docxParserContext.SetEntityHandled();
		}

		private void HandleFontColor(Entity entity)
		{
			// End tags are skipped because the colour values are read from the start tag only.
			if (entity.EntityType == EntityType.EndTag)
			{
				return;
			}

			// A start tag uses the check that includes the entity's own name, while any other
			// non-end type uses the plain scope check.
			var isInScope = entity.EntityType == EntityType.StartTag
				? _entityScopeContext.IsInScopeIncludingCurrentEntity(entity.Name, ParentScopes)
				: _entityScopeContext.IsInScope(ParentScopes);

			if (isInScope)
			{
				// The font color is only in the start tag
				_drawingFontColorConsumer.Consume(entity);
			}
		}
	}
}
