/*
 * Handles DrawingML text runs (a:r) through TextRunService. It creates a collector tag pair when
 * needed, then turns it into a placeholder if the run style is non-translatable or if hidden text
 * is not extracted. These three calls run in that order for every a:r entity, but only the end tag
 * is then marked handled and exits content formatting.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingRunRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly TextRunService _textRunService;

		public DrawingRunRoute(DocxParserContext docxParserContext, TextRunService textRunService)
		{
			_docxParserContext = docxParserContext;
			_textRunService = textRunService;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "a:r";
		}

		public void Handle(Entity entity)
		{
			_textRunService.CreateColectorTagPairIfIsNecesary(entity);

			_textRunService.ConvertTagPairToPlaceholderIfTextRunStyleIsNonTranslatable(true);

			_textRunService.ConvertTagPairToPlaceholderIfHiddenTextIsNotExtracted(true);

			// Start and empty tags return here without being marked handled.
			if (entity.EntityType != EntityType.EndTag)
			{
				return;
			}

			_docxParserContext.SetEntityHandled();

			_docxParserContext.ExitContentFormatting(true);
		}
	}
}
