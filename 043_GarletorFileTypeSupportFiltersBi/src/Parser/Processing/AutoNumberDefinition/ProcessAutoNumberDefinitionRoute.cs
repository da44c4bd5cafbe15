/*
 * Turns a document autonumber definition into its own translatable paragraph unit. Only
 * definitions with a non-empty Format are taken, and only when the ProcessAutoNumberDefinitions
 * setting is on. Each unit gets the AutoNumberFormat context, placeholders built from the format
 * text, and the definition's start location as metadata. The finished unit is then sent to the
 * bilingual content handler.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.AutoNumberDefinition
{
    internal class ProcessAutoNumberDefinitionRoute : FilterRoute<MifObjectModel.AutoNumberDefinition>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly IBilingualContentHandler _paragraphOutputHandler;
        private readonly FilterProcessingContext _processingContext;
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;
        private readonly VariableFormatProcessor _variableFormatProcessor;
        private readonly ContextInfoManager _contextInfoManager;

        public ProcessAutoNumberDefinitionRoute(GarletorFrameworkService garletorFrameworkService, IBilingualContentHandler paragraphOutputHandler, FilterProcessingContext parserContext,
            FrameMakerSettingsContext frameMakerSettingsContext, VariableFormatProcessor variableFormatProcessor, ContextInfoManager contextInfoManager)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphOutputHandler = paragraphOutputHandler;
            _processingContext = parserContext;
            _frameMakerSettingsContext = frameMakerSettingsContext;
            _variableFormatProcessor = variableFormatProcessor;
            _contextInfoManager = contextInfoManager;
        }

        protected override bool CanHandle(MifObjectModel.AutoNumberDefinition message)
        {
            // Both conditions must hold; a null or empty Format is skipped even when the setting
            // is enabled.
            return !string.IsNullOrEmpty(message.Format) && _frameMakerSettingsContext.CommonSettings.ProcessAutoNumberDefinitions;
        }

        protected override void Handle(MifObjectModel.AutoNumberDefinition message)
        {
            // Pushed before the paragraph unit is created, so the unit's ContextInformations and
            // CurrentStructureInfo include the AutoNumberFormat entry.
            _contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.AutoNumberFormat);

            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(_processingContext.ContextInformations,
                _processingContext.CurrentStructureInfo);

            // Popped straight after creation, so the extra context applies only to this unit and
            // not to later paragraphs.
            _contextInfoManager.PopContextAndStructureInfo();

            // Writes the format text into the unit's source as placeholders, before metadata is
            // attached and before the unit is output.
            _variableFormatProcessor.CreatePlaceholderForAutoNumberDefinitions(message.Format, paragraphUnit.Source);

            SetParagraphMetadata(paragraphUnit, message);

            _paragraphOutputHandler.ProcessParagraphUnit(paragraphUnit);
        }

        private void SetParagraphMetadata(IParagraphUnit paragraphUnit, MifObjectModel.AutoNumberDefinition autoNumberDefinition)
        {
            var context = paragraphUnit.DefaultContext();

            // Stored as a string under StartsAtMetadataKey on the default context, using
            // StartLocation's ToString form.
            context.SetMetaData(FilterConstants.StartsAtMetadataKey, autoNumberDefinition.StartLocation.ToString());
        }
    }
}
