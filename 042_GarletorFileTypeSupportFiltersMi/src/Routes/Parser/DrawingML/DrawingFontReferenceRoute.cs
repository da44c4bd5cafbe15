/*
 * Takes over a:fontRef and every entity the scope context reports as lying inside it. Each matched
 * entity is marked handled. Only entities whose names are in the supported colour entity list go
 * on to the font reference consumer. The a:fontRef tag itself and other children stop at the
 * handled flag.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingFontReferenceRoute : IRoute<Entity>
	{
		private readonly EntityScopeContext _entityScopeContext;
		private readonly DocxParserContext _docxParserContext;
		private readonly DrawingFontReferenceConsumer _drawingFontReferenceConsumer;

		public DrawingFontReferenceRoute(EntityScopeContext entityScopeContext, DocxParserContext docxParserContext,
			DrawingFontReferenceConsumer drawingFontReferenceConsumer)
		{
			_entityScopeContext = entityScopeContext;
			_docxParserContext = docxParserContext;
			_drawingFontReferenceConsumer = drawingFontReferenceConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			// A non-null PreviousScope result is taken to mean the entity is inside a:fontRef.
			// This lets children match even though their own names differ.
			return entity.Name == "a:fontRef" || _entityScopeContext.PreviousScope("a:fontRef") != null;
		}

		public void Handle(Entity entity)
		{
			_docxParserContext.SetEntityHandled();

			if (IsColorEntity(entity))
			{
				_drawingFontReferenceConsumer.Consume(entity);
			}
		}

		/// <summary>
		/// This is an exact name match against the constant list. A colour tag that is not listed
		/// is still marked handled but is not consumed.
		/// </summary>
		private static bool IsColorEntity(Entity entity)
		{
			return WordDrawingFormattingConstants.SupportedColorEntities.Contains(entity.Name);
		}
	}
}
