/*
 * This class registers the Visio file type with the framework. It builds the file type information
 * and resolves the sniffer, parser and writer from the container that BootRegistry.Configure()
 * returns, which the framework then wraps into an extractor and a generator. Default settings and
 * settings conversion both go through VisioSettings. Preview, verifier, additional-generator and
 * bilingual-generator components are not provided and return null.
 */
using Autofac;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Visio.Bootstrap;
using Garletor.FileTypeSupport.Filters.Visio.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio
{
    /// <summary>
    /// The Visio file type: the text of drawings and stencils (the formats the sniffer takes).
    /// Each sniffer, extractor and generator gets its own container (see <see cref="BootRegistry"/>). It builds no
    /// preview: the drawing's HTML converter is in no part.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Visio_FilterComponentBuilder_Id",
        Name = "Visio_FilterComponentBuilderExtension_Name",
        Description = "Visio_FilterComponentBuilderExtension_Description")]
    public class VisioFileTypeComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware,
        IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder
    {
        /// <summary>
        /// The framework sets this property. It must be set before any Build method that uses it,
        /// or those methods throw NullReferenceException.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var info = FileTypeManager.BuildFileTypeInformation();
            // The ID and all display names come from StringResources; the name argument is not
            // used.
            info.FileTypeDefinitionId = new FileTypeDefinitionId(StringResources.FileTypeId);
            info.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            info.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeNameSingular);
            info.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeNamePlural);
            info.Description = new LocalizableString(StringResources.FileTypeDescription);
            // The extensions are separated by semicolons. The default extension is written without
            // a leading dot.
            info.FileDialogWildcardExpression = "*.vsdx;*.vsdm;*.vssx;*.vssm;*.vsd;*.vdx;*.vsx";
            info.DefaultFileExtension = "vsdx";
            return info;
        }

        public INativeFileSniffer BuildFileSniffer(string name)
        {
            // The sniffer comes from the container that Configure returns on this call.
            return BootRegistry.Configure().Resolve<INativeFileSniffer>();
        }

        public IFileExtractor BuildFileExtractor(string name)
        {
            // The extractor wraps a parser from that container and gets this builder as its
            // component builder.
            return FileTypeManager.BuildFileExtractor(BootRegistry.Configure().Resolve<IBilingualParser>(), this);
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            var fileGenerator = FileTypeManager.BuildFileGenerator(BootRegistry.Configure().Resolve<IBilingualWriter>());
            // This processor is added to the generator before the generator is returned.
            fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            return fileGenerator;
        }

        /// <summary>
        /// This builds a new file generator on each call, with the same added processor.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name) => BuildFileGenerator(name);

        public IQuickTagsFactory BuildQuickTagsFactory(string name) => FileTypeManager.BuildQuickTagsFactory();

        /// <summary>
        /// No preview set, verifier, preview application or control, additional generator or
        /// bilingual generator is built; each of these methods returns null.
        /// </summary>
        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // A fresh VisioSettings holds only the defaults, so only default values go into the
            // bundle under the given configuration ID.
            new VisioSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // The converter delegates to SettingsFormatConverter.ConvertSettings, typed to
            // VisioSettings.
            return new GenericFileTypeSettingsConverter(SettingsFormatConverter.ConvertSettings<VisioSettings>);
        }
    }
}
