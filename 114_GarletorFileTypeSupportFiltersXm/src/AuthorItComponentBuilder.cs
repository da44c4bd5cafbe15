/*
 * Registers the Author-it XML file type with the file type framework: it describes the type,
 * builds its sniffer, extractor, generator and verifier, writes and converts its default settings,
 * and names the preview components it offers. The sniffer, extractor and generator each drop the
 * cached Autofac container and resolve their native component from a newly configured one. The
 * extractor and generator then wrap that component with bilingual processors. The verifier
 * resolves from whatever container is cached at the time, and builds one only if none exists yet.
 * The settings types are listed twice, once for defaults and once for conversion, in the same
 * order.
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
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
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

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt
{
    /// <summary>
    /// Component builder of the Author-it XML file type. Each sniffer, extractor and generator gets a container
    /// of its own (<see cref="AuthorItBootRegistry"/>); the verifier uses the current one.
    /// </summary>
    [FileTypeComponentBuilder(Id = "AuthorIt_FilterComponentBuilderExtension_Id",
                              Name = "AuthorIt_FilterComponentBuilderExtension_Name",
                              Description = "AuthorIt_FilterComponentBuilderExtension_Description")]
    public class AuthorItComponentBuilder : AbstractXmlFilterComponentBuilder, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
    {
        /// <summary>
        /// Cached Autofac container shared by every Build method; null until ConfigureContainer
        /// first runs, and null again after ResetContainer.
        /// </summary>
        private IContainer _container;

        /// <summary>
        /// The name argument is not read, so every call gives the same description; a new
        /// information object is taken from FileTypeManager each time and filled in here.
        /// </summary>
        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            IFileTypeInformation result = FileTypeManager.BuildFileTypeInformation();
            result.FileTypeDefinitionId = new FileTypeDefinitionId(AuthorItConstants.FileTypeDefinitionId);
            result.FileTypeName = new LocalizableString(Resources.FileTypeName);
            result.FileTypeDocumentName = new LocalizableString(Resources.FileTypeNameSingular);
            result.FileTypeDocumentsName = new LocalizableString(Resources.FileTypeNamePlural);
            result.Description = new LocalizableString(Resources.Description);
            result.FileDialogWildcardExpression = "*.xml";
            result.DefaultFileExtension = "xml";
            result.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Xml_2.AuthorIt/Garletor.FileTypeSupport.Filters.Xml.AuthorIt.FilterDefinition.ico");
            // Ten settings pages, in the same order as the settings types in
            // PopulateDefaultSettingsBundle; that list has eleven entries, and
            // AuthorItRegexProcessorSettings has no page here.
            result.WinFormSettingsPageIds = new[]
            {
                "AuthorIt_2_FileTypeDetectionSettings",
                "AuthorIt_2_ParserSettings",
                "Xml_2_WriterSettings",
                "Xml_2_EntitySettings",
                "AuthorIt_2_NamespaceMapping",
                "Xml_2_WhitespaceNormalization",
                "AuthorIt_2_PreviewSettings",
                "Xml_2_ValidationSettings",
                "AuthorIt_2_EmbedddedContentProcessorSettings",
                "Xml_2_QuickTagsSettings",
            };
            return result;
        }

        public override INativeFileSniffer BuildFileSniffer(string name)
        {
            // Dropping the cache first makes the sniffer's dependencies come from a new container,
            // not from one an earlier extractor or generator used.
            ResetContainer();
            return ConfigureContainer().Resolve<AuthorItFileSniffer>();
        }

        public override IFileExtractor BuildFileExtractor(string name)
        {
            ResetContainer();
            // FileTypeManager wraps the AuthorItParser resolved from the new container into the
            // extractor, and this builder is handed along with it.
            IFileExtractor result = FileTypeManager.BuildFileExtractor(ConfigureContainer().Resolve<AuthorItParser>(), this);
            result.AddBilingualProcessor(new TextInstanceMergingProcessor());
            result.AddBilingualProcessor(new WhitespaceProcessor());
            // The embedded content rules are Author-it's own (AuthorItRegexProcessorSettings).
            result.AddBilingualProcessor(new RegexEmbeddedBilingualProcessor(new AuthorItRegexProcessorSettings()));
            result.AddBilingualProcessor(new EmojiParserProcessor());
            return result;
        }

        public override IFileGenerator BuildFileGenerator(string name)
        {
            ResetContainer();
            // AuthorItWriter is resolved from a new container, as the parser is in
            // BuildFileExtractor; three bilingual processors are then attached to the generator.
            IFileGenerator result = FileTypeManager.BuildFileGenerator(ConfigureContainer().Resolve<AuthorItWriter>());
            result.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            result.AddBilingualProcessor(new RegexEmbeddedBilingualGenerator());
            result.AddBilingualProcessor(new EmojiWriterProcessor());
            return result;
        }

        public override IVerifierCollection BuildVerifierCollection(string name)
        {
            IVerifierCollection result = FileTypeManager.BuildVerifierCollection();
            // There is no ResetContainer here, so XmlValidator comes from the container the last
            // sniffer, extractor or generator build left cached, or from a new one if nothing has
            // been built yet. For example, BuildFileExtractor followed by this method resolves
            // both from the same container.
            result.NativeVerifiers.Add(ConfigureContainer().Resolve<XmlValidator>());
            return result;
        }

        /// <summary>
        /// Writes the defaults of eleven settings types into the bundle under
        /// fileTypeConfigurationId, each type saving its own values. A settings type added here
        /// belongs in BuildFileTypeSettingsConverter too, which lists the same eleven in the same
        /// order.
        /// </summary>
        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            FileTypeSettingsBase[] settings =
            {
                new AuthorItFileTypeDetectionSettings(),
                new AuthorItParserSettings(),
                new XmlWriterSettings(),
                new UniqueEntitySettings(),
                new AuthorItNamespaceSettings(),
                new XmlWhitespaceHandlingSettings(),
                new AuthorItPreviewSettings(),
                new ValidationSettings(),
                new AuthorItEmbeddedContentSettings(),
                new AuthorItRegexProcessorSettings(),
                new QuickInsertsSettings(),
            };
            foreach (FileTypeSettingsBase setting in settings)
            {
                setting.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        /// <summary>
        /// One ConvertSettings delegate per settings type, matching the list in
        /// PopulateDefaultSettingsBundle; the name argument is not read.
        /// </summary>
        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<AuthorItFileTypeDetectionSettings>,
                SettingsFormatConverter.ConvertSettings<AuthorItParserSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWriterSettings>,
                SettingsFormatConverter.ConvertSettings<UniqueEntitySettings>,
                SettingsFormatConverter.ConvertSettings<AuthorItNamespaceSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWhitespaceHandlingSettings>,
                SettingsFormatConverter.ConvertSettings<AuthorItPreviewSettings>,
                SettingsFormatConverter.ConvertSettings<ValidationSettings>,
                SettingsFormatConverter.ConvertSettings<AuthorItEmbeddedContentSettings>,
                SettingsFormatConverter.ConvertSettings<AuthorItRegexProcessorSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>);
        }

        /// <summary>
        /// The built-in Author-it preview (AuthorItBuiltInFileTypePreviewComponent) is not offered: its style sheet
        /// is not in the source.
        /// </summary>
        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // Each id returned here must have a case in BuildFileTypePreviewComponent, or building
            // that component throws.
            return new[]
            {
                "XmlNodeTreeFileTypePreviewComponent",
                "SingleXsltBasedFileTypePreviewComponent",
                "XsltPackageBasedFileTypePreviewComponent"
            };
        }

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // Ids are matched exactly and case-sensitively, and each call returns a new component;
            // any other id, null included, falls to the default case and throws ArgumentException.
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
        /// Only clears the cache; the next ConfigureContainer call builds a new container through
        /// AuthorItBootRegistry.
        /// </summary>
        private void ResetContainer()
        {
            _container = null;
        }

        /// <summary>
        /// Configures the container lazily and caches it; every resolve in this class goes through
        /// here, so a container is built at most once between resets.
        /// </summary>
        private IContainer ConfigureContainer()
        {
            return _container ?? (_container = AuthorItBootRegistry.Configure());
        }
    }
}
