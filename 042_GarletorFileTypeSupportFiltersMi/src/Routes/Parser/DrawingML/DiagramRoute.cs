/*
 * Handles a dgm:relIds entity by loading the document resources a diagram needs and then consuming
 * it as a diagram illustration. Each matching entity is marked handled. The route then processes
 * the current file's relationships and the theme file, and processes the settings file only if it
 * is not already flagged as processed. The consumer call sits between the illustration started and
 * ended steps. IllustrationParserContext decides which consumer runs: the fallback-diagram
 * consumer or the normal one.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DiagramRoute : IRoute<Entity>
	{
		private readonly RelationshipFilesProcessorService _relationshipFilesProcessorService;
		private readonly DocxParserContext _docxParserContext;
		private readonly DiagramConsumer _diagramConsumer;
		private readonly ThemeFileProcessorService _themeFileProcessorService;
		private readonly SettingsContext _settingsContext;
		private readonly SettingsFileProcessorService _settingsFileProcessorService;
		private readonly IllustrationParserContext _illustrationParserContext;
		private readonly DiagramInFallbackConsumer _fallbackDiagramConsumer;
		private readonly IllustrationParserService _illustrationParserService;

		public DiagramRoute(
			RelationshipFilesProcessorService relationshipFilesProcessorService,
			DocxParserContext docxParserContext,
			DiagramConsumer diagramConsumer,
			ThemeFileProcessorService themeFileProcessorService,
			SettingsContext settingsContext,
			SettingsFileProcessorService settingsFileProcessorService,
			IllustrationParserContext illustrationParserContext,
			DiagramInFallbackConsumer fallbackDiagramConsumer,
			IllustrationParserService illustrationParserService)
		{
			_relationshipFilesProcessorService = relationshipFilesProcessorService;
			_docxParserContext = docxParserContext;
			_diagramConsumer = diagramConsumer;
			_settingsContext = settingsContext;
			_themeFileProcessorService = themeFileProcessorService;
			_settingsFileProcessorService = settingsFileProcessorService;
			_illustrationParserContext = illustrationParserContext;
			_fallbackDiagramConsumer = fallbackDiagramConsumer;
			_illustrationParserService = illustrationParserService;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "dgm:relIds";
		}

		/// <summary>
		/// The tag kind is not checked, so every dgm:relIds entity that reaches this method runs
		/// the whole sequence.
		/// </summary>
		public void Handle(Entity entity)
		{
			_docxParserContext.SetEntityHandled();

			// The relationships, theme and settings are handled before the illustration starts, so
			// the consumers run after they are loaded.
			ProcessDocumentRelationshipsIfNotDoneYet();
			ProcessThemeFile();
			ProcessSettingsFileIfNotDoneYet();

			// The started steps are called with IllustrationType.Diagram. The ended steps on the
			// last line of this method close that span after either consumer returns.
			_illustrationParserService.PerformIllustrationStartedSteps(IllustrationType.Diagram);

			// When the context reports that an AlternateContent fallback entity was processed, the
			// diagram is read by DiagramInFallbackConsumer; otherwise DiagramConsumer reads it.
			if (_illustrationParserContext.AlternateContentFallbackEntityProcessed)
			{
				_fallbackDiagramConsumer.Consume(entity);
			}
			else
			{
				_diagramConsumer.Consume(entity);
			}

			_illustrationParserService.PerformIllustrationEndedSteps();
		}

		/// <summary>
		/// This calls the relationship service with no guard of its own, so it runs on every
		/// diagram.
		/// </summary>
		private void ProcessDocumentRelationshipsIfNotDoneYet()
		{
			_relationshipFilesProcessorService.ProcessRelationshipsForCurrentParsedFile();
		}

		/// <summary>
		/// The theme file is processed again for each diagram, because no flag is checked here.
		/// </summary>
		private void ProcessThemeFile()
		{
			_themeFileProcessorService.ProcessFile();
		}

		private void ProcessSettingsFileIfNotDoneYet()
		{
			// The settings file is read only while SettingsContext says it has not been processed
			// yet.
			if (!_settingsContext.IsSettingsFileProcessed)
			{
				_settingsFileProcessorService.ProcessFile();
			}
		}
	}
}
