/*
 * Acts only on the end tag of a DrawingML run. It marks the entity handled and leaves the run's
 * content formatting with switchOff set to true. Start tags and all other names are ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DrawingRunRoute
	{
		private readonly DocxParserProcessingContext _docxParserProcessingContext;

		public DrawingRunRoute(DocxParserProcessingContext context)
		{
			_docxParserProcessingContext = context;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "a:r" || entity.EntityType != EntityType.EndTag)
			{
				return;
			}

			_docxParserProcessingContext.SetEntityHandled();

			_docxParserProcessingContext.ExitContentFormatting(switchOff: true);
		}
	}
}
