/*
 * Marks every entity it receives as handled, with no name check. Only a:sysClr and a:srgbClr
 * entities, of any entity type, are sent on to the colour scheme consumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Formatting.DrawingML.Themes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes
{
	internal class ColorSchemeRoute
	{
		private readonly DocxParserProcessingContext _docxParserProcessingContext;
		private readonly ColorSchemeConsumer _colorSchemeConsumer;

		public ColorSchemeRoute(
			DocxParserProcessingContext docxParserProcessingContext, 
			ColorSchemeConsumer colorSchemeConsumer)
		{
			_docxParserProcessingContext = docxParserProcessingContext;
			_colorSchemeConsumer = colorSchemeConsumer;
		}

		public void Handle(Entity entity)
		{
			// Handled is set before the name switch, so entities of any other name are claimed
			// too, and nothing else happens for them.
			_docxParserProcessingContext.SetEntityHandled();
			switch (entity.Name)
			{
				case "a:sysClr":
				case "a:srgbClr":
					{
						_colorSchemeConsumer.Consume(entity);
						break;
					}
			}
		}
	}
}
