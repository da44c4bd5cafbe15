/*
 * Builds every part the file type framework asks of the AemSites XML filter: file type
 * information, sniffer, extractor, generator, verifiers, quick tags, default settings, a settings
 * converter and preview components. The sniffer, parser and writer are resolved from one Autofac
 * container cached in _container. BuildFileSniffer, BuildFileExtractor and BuildFileGenerator
 * clear that cache first, so each call runs AemSitesBootRegistry.Configure again, while
 * BuildVerifierCollection reuses whatever container is cached. The default settings and the
 * settings converter list the same eleven settings types in the same order, and the two lists must
 * be kept in step.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Preview;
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

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites
{
    /// <summary>
    /// Component builder for the AemSites XML filter.
    /// </summary>
    [FileTypeComponentBuilder(
        Id = "AemSites_FilterComponentBuilderExtension_Id",
        Name = "AemSites_FilterComponentBuilderExtension_Name",
        Description = "AemSites_FilterComponentBuilderExtension_Description")]
    public class AemSitesComponentBuilder : AbstractXmlFilterComponentBuilder, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
    {
        /// <summary>
        /// Excluded from serialization of the builder; stays null until ConfigureContainer first
        /// runs and after each ResetContainer.
        /// </summary>
        [NonSerialized]
        private IContainer _container;

        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // Starts from the framework's information object; the lines below fill in its fields.
            var ft = FileTypeManager.BuildFileTypeInformation();

            // The same constant is the id AemSitesDefaultSettings accepts and the id the sniffer
            // reports, so a detected file and its defaults share one id.
            ft.FileTypeDefinitionId = new FileTypeDefinitionId(AemSitesConstants.FileTypeDefinitionId);
            ft.FileTypeName = new LocalizableString(Resources.FileTypeName);
            ft.FileTypeDocumentName = new LocalizableString(Resources.FileTypeNameSingular);
            ft.FileTypeDocumentsName = new LocalizableString(Resources.FileTypeNamePlural);
            ft.Description = new LocalizableString(Resources.Description);
            // Same wildcard and extension as plain XML files, so the extension alone cannot tell
            // an AemSites file apart; the sniffer has to.
            ft.FileDialogWildcardExpression = "*.xml";
            ft.DefaultFileExtension = "xml";
            ft.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Xml_2.AemSites/Garletor.FileTypeSupport.Filters.Xml.AemSites.FilterDefinition.ico");
            // Ten page ids: detection, parser, whitespace and embedded content use AemSites pages,
            // and the rest reuse the shared Xml_2 pages.
            ft.WinFormSettingsPageIds = new[]
            {
                "AemSites_FileTypeDetectionSettings",
                "AemSites_ParserSettings",
                "Xml_2_WriterSettings",
                "Xml_2_NamespaceMapping",
                "AemSites_WhitespaceNormalization",
                "Xml_2_EntitySettings",
                "Xml_2_PreviewSettings",
                "Xml_2_ValidationSettings",
                "AemSites_EmbeddedContentProcessorSettings",
                "Xml_2_QuickTagsSettings"
            };

            return ft;
        }

        public override INativeFileSniffer BuildFileSniffer(string name)
        {
            // Clearing the cache forces ConfigureContainer to run AemSitesBootRegistry.Configure
            // again before the sniffer is resolved.
            ResetContainer();
            return ConfigureContainer().Resolve<AemSitesFileSniffer>();
        }

        private void ResetContainer() => _container = null;

        public override IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            var qf = FileTypeManager.BuildQuickTagsFactory();
            // The quick tags returned for a null argument get the default bidi quick tags as their
            // standard set; the factory, not the tags, is returned.
            var qt = qf.GetQuickTags(null);
            qt.SetStandardQuickTags(DefaultBidiQuickTagBuilder.BuildDefaultBidiQuickTags());

            return qf;
        }

        public override IFileExtractor BuildFileExtractor(string name)
        {
            ResetContainer();
            // Resolvable because AemSitesRegistrationModule registers AemSitesParser.
            IBilingualParser parser = ConfigureContainer().Resolve<AemSitesParser>();

            IFileExtractor xmlFileExtractor = FileTypeManager.BuildFileExtractor(parser, this);
            // Processors are added in this order: text instance merging, whitespace, regex
            // embedded content, then emoji parsing.
            xmlFileExtractor.AddBilingualProcessor(new TextInstanceMergingProcessor());
            xmlFileExtractor.AddBilingualProcessor(new WhitespaceProcessor());
            // Gets a new EmbeddedContentRegexSettings instance built with its constructor values.
            xmlFileExtractor.AddBilingualProcessor(new RegexEmbeddedBilingualProcessor(new EmbeddedContentRegexSettings()));
            xmlFileExtractor.AddBilingualProcessor(new Processors.Emoji.EmojiParserProcessor());

            return xmlFileExtractor;
        }

        public override IFileGenerator BuildFileGenerator(string name)
        {
            ResetContainer();
            // Resolvable because AemSitesRegistrationModule registers AemSitesWriter.
            IBilingualWriter translatedContentWriter = ConfigureContainer().Resolve<AemSitesWriter>();

            var fileGenerator = FileTypeManager.BuildFileGenerator(translatedContentWriter);
            // Generator processors are added in this order: copying source to empty targets, regex
            // embedded content, then emoji writing.
            fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            fileGenerator.AddBilingualProcessor(new Processors.EmbeddedContent.RegexEmbeddedBilingualGenerator());
            fileGenerator.AddBilingualProcessor(new Processors.Emoji.EmojiWriterProcessor());

            return fileGenerator;
        }

        public override IVerifierCollection BuildVerifierCollection(string name)
        {
            // No ResetContainer here, so a container cached by an earlier Build call is reused; if
            // none is cached, one is built now.
            var container = ConfigureContainer();
            var validator = container.Resolve<XmlValidatorImplementation>();
            var encodingProvider = container.Resolve<Core.Services.EncodingProvider>();
            var messageLocationProvider = container.Resolve<NativeMessageLocationProvider>();
            // The validator is built by hand from three resolved services, and is the one native
            // verifier in the returned collection.
            var xmlValidator = new XmlValidator(validator, encodingProvider, messageLocationProvider);

            var verifierCollection = FileTypeManager.BuildVerifierCollection();
            verifierCollection.NativeVerifiers.Add(xmlValidator);

            return verifierCollection;
        }

        public override IAbstractGenerator BuildAbstractGenerator(string name)
        {
            // Only this exact name gets special handling; every other name is passed to the base
            // class.
            if (name == "Generator_NavigablePreview")
            {
                // Builds the normal generator (which itself resets the container), then adds the
                // preview annotator and file tweaker on top of its writer and processors.
                var inner = BuildFileGenerator(name);
                inner.AddBilingualProcessor(new XmlPreviewBilingualSegmentAnnotator<PreviewSettings>());
                var tweaker = new XmlPreviewFileTweaker<PreviewSettings>();
                inner.AddFileTweaker(tweaker);
                return inner;
            }

            return base.BuildAbstractGenerator(name);
        }

        /// <summary>
        /// Lazy: builds the container on first use and returns the cached one until ResetContainer
        /// sets it to null.
        /// </summary>
        private IContainer ConfigureContainer() => _container ?? (_container = AemSitesBootRegistry.Configure());

        #region IDefaultFileTypeSettingsProvider Members

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // One new instance for each settings type; each writes its own defaults to the bundle.
            var detectorSettings = new AemSitesFileTypeDetectionSettings();
            var parserSettings = new AemSitesParserSettings();
            var writerSettings = new XmlWriterSettings();
            var namespaceSettings = new XmlNamespaceSettings();
            var whitespaceSettings = new AemSitesWhitespaceSettings();
            var entitySettings = new UniqueEntitySettings();
            var previewSettings = new PreviewSettings();
            var validationSettings = new ValidationSettings();
            var embeddedContentSetting = new AemSitesEmbeddedContentSettings();
            var embedMarkupSettings = new EmbeddedContentRegexSettings();
            var quickInsertsSettings = new QuickInsertsSettings();

            // Typed as the common base so one loop covers all eleven; a new settings type must be
            // added here and to the converter list below.
            FileTypeSettingsBase[] allSettings =
            {
                detectorSettings,
                parserSettings,
                writerSettings,
                namespaceSettings,
                whitespaceSettings,
                entitySettings,
                previewSettings,
                validationSettings,
                embeddedContentSetting,
                embedMarkupSettings,
                quickInsertsSettings
            };

            foreach (var settings in allSettings)
            {
                // Each object writes its defaults under fileTypeConfigurationId, so the same
                // bundle can hold several configurations.
                settings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // Same eleven settings types, in the same order as PopulateDefaultSettingsBundle.
            SettingsBundleConverterMethod[] converterMethods =
            {
                SettingsFormatConverter.ConvertSettings<AemSitesFileTypeDetectionSettings>,
                SettingsFormatConverter.ConvertSettings<AemSitesParserSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWriterSettings>,
                SettingsFormatConverter.ConvertSettings<XmlNamespaceSettings>,
                SettingsFormatConverter.ConvertSettings<AemSitesWhitespaceSettings>,
                SettingsFormatConverter.ConvertSettings<UniqueEntitySettings>,
                SettingsFormatConverter.ConvertSettings<PreviewSettings>,
                SettingsFormatConverter.ConvertSettings<ValidationSettings>,
                SettingsFormatConverter.ConvertSettings<AemSitesEmbeddedContentSettings>,
                SettingsFormatConverter.ConvertSettings<EmbeddedContentRegexSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>
            };

            return new GenericFileTypeSettingsConverter(converterMethods);
        }

        #endregion IDefaultFileTypeSettingsProvider Members

        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // These ids must match the case labels in BuildFileTypePreviewComponent, or building a
            // listed component throws.
            return new[]
            {
                "XmlNodeTreeFileTypePreviewComponent",
                "SingleXsltBasedFileTypePreviewComponent",
                "XsltPackageBasedFileTypePreviewComponent"
            };
        }

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // Each call returns a new instance; an id not in the list throws ArgumentException
            // naming the parameter.
            switch (fileTypePreviewComponentId)
            {
                case "XmlNodeTreeFileTypePreviewComponent":
                    return new XmlNodeTreeFileTypePreviewComponent();
                case "SingleXsltBasedFileTypePreviewComponent":
                    return new SingleXsltBasedFileTypePreviewComponent();
                case "XsltPackageBasedFileTypePreviewComponent":
                    return new XsltPackageBasedFileTypePreviewComponent();
                default:
                    throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
            }
        }
    }
}
