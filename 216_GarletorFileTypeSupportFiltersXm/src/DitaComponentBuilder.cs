/*
 * Builds what the host framework needs to handle DITA files: descriptive file type information,
 * the components that detect, read, write and verify files, and the settings defaults, converters
 * and preview components. The sniffer, extractor and generator each drop the current Autofac
 * container and resolve from a freshly configured one. The verifier collection resolves from
 * whatever container is current and creates one only if none exists. The extractor and generator
 * wrap the resolved parser or writer in framework objects and add bilingual processors. The same
 * eleven settings types appear, in the same order, in the default settings bundle and in the
 * settings converter.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Filters.Xml.Core.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Dita.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Preview.FileTypePreviewComponents;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita
{
    /// <summary>
    /// Component builder of the DITA 1.3 file type (topics and maps). Each sniffer, extractor and
    /// generator gets a container of its own; the verifier shares the generator's.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Dita_FilterComponentBuilderExtension_Id",
                              Name = "Dita_FilterComponentBuilderExtension_Name",
                              Description = "Dita_FilterComponentBuilderExtension_Description")]
    public class DitaComponentBuilder : AbstractXmlFilterComponentBuilder, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
    {
        /// <summary>
        /// The Autofac container that DitaBootRegistry builds. It is null until ConfigureContainer
        /// first runs and null again after each ResetContainer, so it lives only until the next
        /// sniffer, extractor or generator is built.
        /// </summary>
        private IContainer _container;

        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            IFileTypeInformation result = FileTypeManager.BuildFileTypeInformation();
            result.FileTypeDefinitionId = new FileTypeDefinitionId(DitaConstants.FileTypeDefinitionId);
            result.FileTypeName = new LocalizableString(Resources.FileTypeName);
            result.FileTypeDocumentName = new LocalizableString(Resources.FileTypeNameSingular);
            result.FileTypeDocumentsName = new LocalizableString(Resources.FileTypeNamePlural);
            result.Description = new LocalizableString(Resources.Description);
            // Semicolon-separated patterns offered by the file dialog; the default extension below
            // is given without its dot.
            result.FileDialogWildcardExpression = "*.dita;*.ditamap;*.xml";
            result.DefaultFileExtension = "dita";
            result.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Xml_2.Dita/Garletor.FileTypeSupport.Filters.Xml.Dita.FilterDefinition.ico");
            // There are ten page ids against the eleven settings types that
            // PopulateDefaultSettingsBundle writes, so the ids don't map one to one onto those
            // types.
            result.WinFormSettingsPageIds = new[]
            {
                "Dita_2_FileTypeDetectionSettings",
                "Dita_2_ParserSettings",
                "Xml_2_WriterSettings",
                "Xml_2_EntitySettings",
                "Xml_2_NamespaceMapping",
                "Xml_2_WhitespaceNormalization",
                "Xml_2_DitaPreviewSettings",
                "Dita_2_ValidationSettings",
                "Dita_2_EmbedddedContentProcessor",
                "Xml_2_QuickTagsSettings",
            };
            return result;
        }

        public override IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            IQuickTagsFactory result = FileTypeManager.BuildQuickTagsFactory();
            result.GetQuickTags(null).SetStandardQuickTags(DitaQuickTagBuilder.BuildStandardQuickTags());
            return result;
        }

        public override INativeFileSniffer BuildFileSniffer(string name)
        {
            // Dropping the container first gives this sniffer, and every type it resolves, a
            // container of its own instead of one shared with an earlier component.
            ResetContainer();
            return ConfigureContainer().Resolve<DitaFileSniffer>();
        }

        public override IFileExtractor BuildFileExtractor(string name)
        {
            ResetContainer();
            // The framework extractor drives the resolved parser; this builder is passed along
            // with it.
            IFileExtractor result = FileTypeManager.BuildFileExtractor(ConfigureContainer().Resolve<DitaParser>(), this);
            result.AddBilingualProcessor(new TextInstanceMergingProcessor());
            result.AddBilingualProcessor(new WhitespaceProcessor());
            result.AddBilingualProcessor(new RegexEmbeddedBilingualProcessor());
            result.AddBilingualProcessor(new EmojiParserProcessor());
            return result;
        }

        public override IFileGenerator BuildFileGenerator(string name)
        {
            ResetContainer();
            // This uses the same fresh-container step as the extractor, with the resolved writer
            // at the core of the generator.
            IFileGenerator result = FileTypeManager.BuildFileGenerator(ConfigureContainer().Resolve<DitaWriter>());
            result.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            result.AddBilingualProcessor(new RegexEmbeddedBilingualGenerator());
            result.AddBilingualProcessor(new EmojiWriterProcessor());
            return result;
        }

        public override IVerifierCollection BuildVerifierCollection(string name)
        {
            // There is no reset here. The validator comes from the current container, which is the
            // one built for the last sniffer, extractor or generator, or a new one if none has
            // been built yet.
            IVerifierCollection result = FileTypeManager.BuildVerifierCollection();
            result.NativeVerifiers.Add(ConfigureContainer().Resolve<DitaValidator>());
            return result;
        }

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Each of these eleven settings objects writes its own defaults under the given
            // configuration id. Keep this list in step with BuildFileTypeSettingsConverter, which
            // names the same types in the same order.
            FileTypeSettingsBase[] settings =
            {
                new DitaFileTypeDetectionSettings(),
                new DitaParserSettings(),
                new XmlWriterSettings(),
                new UniqueEntitySettings(),
                new XmlNamespaceSettings(),
                new XmlWhitespaceHandlingSettings(),
                new PreviewSettings(),
                new DitaValidationSettings(),
                new EmbeddedContentProcessingSettings(),
                new EmbeddedContentRegexSettings(),
                new QuickInsertsSettings(),
            };
            foreach (FileTypeSettingsBase setting in settings)
            {
                setting.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // There is one ConvertSettings delegate for each of the eleven settings types in
            // PopulateDefaultSettingsBundle, in the same order.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<DitaFileTypeDetectionSettings>,
                SettingsFormatConverter.ConvertSettings<DitaParserSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWriterSettings>,
                SettingsFormatConverter.ConvertSettings<UniqueEntitySettings>,
                SettingsFormatConverter.ConvertSettings<XmlNamespaceSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWhitespaceHandlingSettings>,
                SettingsFormatConverter.ConvertSettings<PreviewSettings>,
                SettingsFormatConverter.ConvertSettings<DitaValidationSettings>,
                SettingsFormatConverter.ConvertSettings<EmbeddedContentProcessingSettings>,
                SettingsFormatConverter.ConvertSettings<EmbeddedContentRegexSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>);
        }

        /// <summary>
        /// These ids are the only ones that BuildFileTypePreviewComponent accepts, so both methods
        /// must list the same strings.
        /// </summary>
        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            return new[]
            {
                "XmlNodeTreeFileTypePreviewComponent",
                "SingleXsltBasedFileTypePreviewComponent",
                "XsltPackageBasedFileTypePreviewComponent"
            };
        }

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // A switch on a string matches ordinally and case-sensitively. An id that differs only
            // in case, or a null id, falls to the default and throws ArgumentException.
            switch (fileTypePreviewComponentId)
            {
                case "XmlNodeTreeFileTypePreviewComponent":
                    return new XmlNodeTreeFileTypePreviewComponent();
                case "SingleXsltBasedFileTypePreviewComponent":
                    return new SingleXsltBasedFileTypePreviewComponent();
                case "XsltPackageBasedFileTypePreviewComponent":
                    return new XsltPackageBasedFileTypePreviewComponent();
                default:
                    throw new ArgumentException(@"Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
            }
        }

        /// <summary>
        /// This only drops the reference; the next ConfigureContainer call builds a new container.
        /// </summary>
        private void ResetContainer()
        {
            _container = null;
        }

        private IContainer ConfigureContainer()
        {
            // Builds lazily: DitaBootRegistry.Configure sets the DITA module as BootRegistry's
            // extra registration and configures a new container, which is kept until the next
            // reset.
            return _container ?? (_container = DitaBootRegistry.Configure());
        }
    }
}
