/*
 * Handles a "dgm:relIds" entity by marking it handled and passing it to one of two consumers. When
 * the illustration context reports that an alternate content fallback was found, the entity goes
 * straight to DiagramInFallbackConsumer and no other file is touched. Otherwise the document
 * relationships, the theme file and the settings file are each processed if their checks say this
 * has not happened yet. Only then does DiagramConsumer get the entity, so whatever those steps
 * record in the shared contexts is present when it consumes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class DiagramRoute
    {
        public DiagramRoute(RelationshipFilesProcessorService relationshipFilesProcessorService,
            DocxParserProcessingContext docxParserContext,
            IllustrationParserProcessingContext illustrationParserProcessingContext, DiagramConsumer diagramConsumer,
            DiagramInFallbackConsumer diagramInFallbackConsumer,
            ThemeContext themeContext, ThemeFileProcessorService themeFileProcessorService,
            SettingsContext settingsContext, SettingsFileProcessorService settingsFileProcessorService)
        {
            _relationshipFilesProcessorService = relationshipFilesProcessorService;
            _docxParserContext = docxParserContext;
            _illustrationParserProcessingContext = illustrationParserProcessingContext;
            _diagramConsumer = diagramConsumer;
            _diagramInFallbackConsumer = diagramInFallbackConsumer;
            _themeContext = themeContext;
            _settingsContext = settingsContext;
            _themeFileProcessorService = themeFileProcessorService;
            _settingsFileProcessorService = settingsFileProcessorService;
        }

        public void Handle(Entity entity)
        {
            // Any other name returns before SetEntityHandled, leaving the handled state as it was.
            if (entity.Name != "dgm:relIds")
            {
                return;
            }

            _docxParserContext.SetEntityHandled();

            // The fallback branch skips all three preparation steps, so a diagram found in a
            // fallback never triggers processing of relationships, theme or settings.
            if (_illustrationParserProcessingContext.AlternateContentFallbackFound)
            {
                _diagramInFallbackConsumer.Consume(entity);
            }
            else
            {
                // Relationships come first, then theme, then settings, and the consumer last; each
                // preparation step checks on its own whether its work was already done.
                ProcessDocumentRelationshipsIfNotDoneYet();
                ProcessThemeFileIfNotDoneYet();
                ProcessSettingsFileIfNotDoneYet();
                _diagramConsumer.Consume(entity);
            }
        }

        private void ProcessDocumentRelationshipsIfNotDoneYet()
        {
            // Here the not-done-yet check lives inside the service, unlike the theme and settings
            // helpers below, which test their context flag themselves.
            _relationshipFilesProcessorService.ProcessRelationshipsForCurrentParsedFileIfNotDoneYet();
        }

        private void ProcessThemeFileIfNotDoneYet()
        {
            // ProcessFile is reached only while the context reports the theme file as unprocessed;
            // the same pattern applies to settings below.
            if (!_themeContext.IsThemeFileProcessed)
            {
                _themeFileProcessorService.ProcessFile();
            }
        }

        private void ProcessSettingsFileIfNotDoneYet()
        {
            if (!_settingsContext.IsSettingsFileProcessed)
            {
                _settingsFileProcessorService.ProcessFile();
            }
        }

        private readonly RelationshipFilesProcessorService _relationshipFilesProcessorService;

        private readonly DocxParserProcessingContext _docxParserContext;

        private readonly IllustrationParserProcessingContext _illustrationParserProcessingContext;

        private readonly DiagramConsumer _diagramConsumer;

        private readonly ThemeContext _themeContext;

        private readonly ThemeFileProcessorService _themeFileProcessorService;

        private readonly SettingsContext _settingsContext;

        private readonly SettingsFileProcessorService _settingsFileProcessorService;

        private readonly DiagramInFallbackConsumer _diagramInFallbackConsumer;
    }
}
