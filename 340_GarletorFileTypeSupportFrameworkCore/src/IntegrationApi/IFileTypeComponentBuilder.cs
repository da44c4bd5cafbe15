using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Builds the components of a file type: its information, sniffer, extractor, generators, previews, verifiers and quick tags.
    /// </summary>
    public interface IFileTypeComponentBuilder
    {
        /// <summary>
        /// The manager that builds the framework's parts of the components.
        /// </summary>
        IFileTypeManager FileTypeManager { get; set; }

        IFileTypeInformation BuildFileTypeInformation(string name);

        INativeFileSniffer BuildFileSniffer(string name);

        IFileExtractor BuildFileExtractor(string name);

        IFileGenerator BuildFileGenerator(string name);

        IPreviewSetsFactory BuildPreviewSetsFactory(string name);

        IVerifierCollection BuildVerifierCollection(string name);

        IAbstractPreviewApplication BuildPreviewApplication(string name);

        IAbstractPreviewControl BuildPreviewControl(string name);

        IAbstractGenerator BuildAbstractGenerator(string name);

        IQuickTagsFactory BuildQuickTagsFactory(string name);

        IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name);

        IBilingualDocumentGenerator BuildBilingualGenerator(string name);
    }
}
