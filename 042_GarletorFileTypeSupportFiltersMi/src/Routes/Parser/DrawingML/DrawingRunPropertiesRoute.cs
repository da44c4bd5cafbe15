/*
 * Picks run properties and font colors out of DrawingML text. a:rPr entities go to the run
 * properties consumer. a:srgbClr, a:schemeClr and an a:sysClr carrying lastClr go to the font
 * color consumer, but only inside the a:rPr / a:solidFill scope. Every entity reaching one of
 * those four cases is marked handled afterwards, and other names return without being marked.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingRunPropertiesRoute : IRoute<Entity>
	{
		/// <summary>
		/// This is the scope path a color element must sit under for HandleFontColor to pass it to
		/// the font color consumer.
		/// </summary>
		private static readonly string[] ParentScopes = { "a:rPr", "a:solidFill" };
		private readonly DrawingFontColorConsumer _drawingFontColorConsumer;
		private readonly DrawingRunPropertiesConsumer _drawingRunPropertiesConsumer;
		private readonly DocxParserContext _docxParserContext;
		private readonly EntityScopeContext _entityScopeContext;

		public DrawingRunPropertiesRoute(DrawingFontColorConsumer drawingFontColorConsumer,
										 DrawingRunPropertiesConsumer drawingRunPropertiesConsumer,
										 DocxParserContext docxParserContext,
										 EntityScopeContext entityScopeContext)
		{
			_drawingFontColorConsumer = drawingFontColorConsumer;
			_drawingRunPropertiesConsumer = drawingRunPropertiesConsumer;
			_docxParserContext = docxParserContext;
			_entityScopeContext = entityScopeContext;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			switch (entity.Name)
			{
				case "a:rPr":
					// Every entity type of a:rPr, including its end tag, goes to the run
					// properties consumer.
					_drawingRunPropertiesConsumer.Consume(entity);
					break;
				case "a:srgbClr":
					HandleFontColor(entity);
					break;
				case "a:sysClr":
					// An a:sysClr without lastClr is not consumed, but the break still reaches
					// SetEntityHandled below.
					if (entity.HasAttribute("lastClr"))
					{
						HandleFontColor(entity);
					}
					break;
				case "a:schemeClr":
					HandleFontColor(entity);
					break;
				default:
					return;
			}

			_docxParserContext.SetEntityHandled();
		}

		private void HandleFontColor(Entity entity)
		{
			if (entity.EntityType == EntityType.EndTag)
			{
				return;
			}

			// For a start tag, the element's own name is passed along so the scope check includes
			// the current entity. Other types, such as empty tags, use the plain scope check.
			var isInScope = entity.EntityType == EntityType.StartTag
				 ? _entityScopeContext.IsInScopeIncludingCurrentEntity(entity.Name, ParentScopes)
				 : _entityScopeContext.IsInScope(ParentScopes);
			if (isInScope)
			{
				_drawingFontColorConsumer.Consume(entity);
			}
		}
	}
}
