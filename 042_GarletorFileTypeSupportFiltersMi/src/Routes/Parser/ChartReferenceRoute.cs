/*
 * Handles the start of a chart element in the parsed document. The chart work is wrapped between
 * the illustration parser service's started and ended steps for a chart illustration. That work
 * runs only when the common setting for extracting embedded Excel charts and sheets is on. It then
 * processes the theme file, then the relationships of the file currently being parsed, then the
 * chart entity itself, in that order.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class ChartReferenceRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly RelationshipFilesProcessorService _relationshipFilesProcessorService;
		private readonly ChartFileProcessorService _chartFileProcessorService;
		private readonly IllustrationParserService _illustrationParserService;
		private readonly ThemeFileProcessorService _themeFileProcessorService;

		public ChartReferenceRoute(DocxParserContext docxParserContext,
			RelationshipFilesProcessorService relationshipFilesProcessorService,
			ChartFileProcessorService chartFileProcessorService, IllustrationParserService illustrationParserService, ThemeFileProcessorService themeFileProcessorService)
		{
			_docxParserContext = docxParserContext;
			_relationshipFilesProcessorService = relationshipFilesProcessorService;
			_chartFileProcessorService = chartFileProcessorService;
			_illustrationParserService = illustrationParserService;
			_themeFileProcessorService = themeFileProcessorService;
		}

		public bool CanHandle(Entity entity)
		{
			// Only a chart-named entity that is not an end tag matches, so the closing chart tag
			// never reaches Handle and the illustration steps run once per chart.
			return entity.Name == Constants.TagConstants.Ename_Chart && entity.IsEndTag() == false;
		}

		public void Handle(Entity entity)
		{
			// The started and ended steps run even when extraction is switched off, so the
			// illustration is still opened and closed around the chart position.
			_illustrationParserService.PerformIllustrationStartedSteps(IllustrationType.Chart);
			ProcessChart(entity);
			_illustrationParserService.PerformIllustrationEndedSteps();
		}

		private void ProcessChart(Entity entity)
		{
			if (_docxParserContext.CommonSettings.ExtractEmbeddedExcelChartsAndSheets)
			{
				// Keep this order: the theme file and the current file's relationships are
				// processed before the chart entity is handed to the chart processor.
				_themeFileProcessorService.ProcessFile();
				_relationshipFilesProcessorService.ProcessRelationshipsForCurrentParsedFile();
				_chartFileProcessorService.Process(entity);
			}
		}
	}
}
