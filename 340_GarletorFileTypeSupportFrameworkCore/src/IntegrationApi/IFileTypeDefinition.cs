using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A file type as the manager knows it: its information and the builder of its components.
    /// </summary>
    public interface IFileTypeDefinition
    {
        IFileTypeInformation FileTypeInformation { get; }

        IFileTypeComponentBuilder ComponentBuilder { get; }

        FileTypeDefinitionCustomizationLevel CustomizationLevel { get; set; }

        /// <summary>
        /// The manager the definition is in.
        /// </summary>
        IFileTypeManager FileTypeManager { get; set; }

        INativeFileSniffer BuildNativeFileSniffer();

        /// <summary>
        /// Sniffs the file with the definition's sniffer and settings.
        /// </summary>
        SniffInfo SniffFile(string nativeFilePath, Garletor.Core.Globalization.Language suggestedSourceLanguage, Garletor.Core.Globalization.Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, Garletor.Core.Settings.ISettingsBundle settingsBundle);

        IFileExtractor BuildExtractor();

        IFileGenerator BuildGenerator(GeneratorId generatorId);

        IAbstractGenerator BuildAbstractGenerator(GeneratorId generatorId);

        IVerifierCollection BuildVerifierCollection();

        IQuickTags BuildQuickTags(BilingualApi.IFileProperties fileProperties);

        IPreviewSets BuildPreviewSets(BilingualApi.IFileProperties fileProperties);

        IAbstractPreviewControl BuildPreviewControl(PreviewControlId previewControlId);

        IAbstractPreviewApplication BuildPreviewApplication(PreviewApplicationId previewApplicationId);

        IBilingualDocumentGenerator BuildBilingualDocumentGenerator();
    }
}
