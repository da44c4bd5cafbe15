/*
 * Builds the components the file type framework requests for the WorldServer XLIFF file type. It
 * fills in the type's identity and file dialog details, and it creates a sniffer, an extractor
 * around a new parser and a generator around a new writer. Every other component request returns
 * null. FileTypeManager must be set before BuildFileTypeInformation, BuildFileExtractor,
 * BuildFileGenerator or BuildQuickTagsFactory is called, because each of them goes through it.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Bilingual.WsXliff
{
    /// <summary>
    /// The WorldServer XLIFF file type: the workflow server's XLIFF documents (those with its extension level, see
    /// <see cref="WsXliffSniffer"/>), read by <see cref="WsXliffParser"/> and written back by <see cref="WsXliffWriter"/>.
    /// </summary>
    [FileTypeComponentBuilder(Id = "WsXliff_FilterComponentBuilderExtension_Id",
        Name = "WsXliff_FilterComponentBuilderExtension_Name",
        Description = "WsXliff_FilterComponentBuilderExtension_Description")]
    public class WsXliffFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware
    {
        /// <summary>
        /// Written as the definition id into the information built below, so it ties this builder
        /// to the definitions that name this id.
        /// </summary>
        public const string FileTypeDefinitionId = "WsXliff 1.0.0.0";

        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        /// <summary>
        /// The name argument is not read, and every call returns a fresh information object.
        /// </summary>
        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var info = FileTypeManager.BuildFileTypeInformation();
            info.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            info.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            info.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeDocumentName);
            info.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeDocumentsName);
            info.Description = new LocalizableString(StringResources.Description);
            info.FileTypeFrameworkVersion = new Version(2, 0, 0, 0);
            // Both extensions appear in the wildcard, separated by a semicolon, while the default
            // extension is written without a dot.
            info.FileDialogWildcardExpression = "*.xlf;*.xliff";
            info.DefaultFileExtension = "xlf";
            return info;
        }

        public INativeFileSniffer BuildFileSniffer(string name) => new WsXliffSniffer();

        public IFileExtractor BuildFileExtractor(string name)
        {
            // The framework wraps a new parser per call and is handed this builder along with it.
            return FileTypeManager.BuildFileExtractor(new WsXliffParser(), this);
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            return FileTypeManager.BuildFileGenerator(new WsXliffWriter());
        }

        /// <summary>
        /// This and the later builders return null, so the file type has none of these components.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name) => null;

        /// <summary>
        /// Quick tags come from the framework's own default factory.
        /// </summary>
        public IQuickTagsFactory BuildQuickTagsFactory(string name) => FileTypeManager.BuildQuickTagsFactory();

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;
    }
}
