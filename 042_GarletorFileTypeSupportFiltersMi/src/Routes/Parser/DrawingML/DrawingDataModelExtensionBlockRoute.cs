/*
 * Marks each dsp:dataModelExt entity, of any tag type, as handled in the parser context. It then
 * hands the whole entity to the data model extension block consumer, so the consumer receives its
 * name and its tag type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingDataModelExtensionBlockRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly DrawingDataModelExtensionBlockConsumer _drawingDataModelExtensionBlockConsumer;

		public DrawingDataModelExtensionBlockRoute(DocxParserContext docxParserContext, DrawingDataModelExtensionBlockConsumer drawingDataModelExtensionBlockConsumer)
		{
			_docxParserContext = docxParserContext;
			_drawingDataModelExtensionBlockConsumer = drawingDataModelExtensionBlockConsumer;
		}

		/// <summary>
		/// Only the name is compared, so start, end and empty forms all match.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			return entity.Name == "dsp:dataModelExt";
		}

		public void Handle(Entity entity)
		{
			// The entity is marked handled before the consumer runs.
			_docxParserContext.SetEntityHandled();
			_drawingDataModelExtensionBlockConsumer.Consume(entity);
		}
	}
}
