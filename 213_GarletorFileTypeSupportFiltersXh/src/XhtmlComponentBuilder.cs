/*
 * Builds each component of the XHTML file type from one Autofac container. XhtmlBootRegistry
 * configures that container from the XML filter's registrations plus the XHTML types. The sniffer,
 * extractor and generator builders each drop the cached container first and resolve from a newly
 * configured one. The verifier builder reuses whatever container exists. The default settings and
 * the settings converter list the same eleven settings classes in the same order.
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
using Garletor.FileTypeSupport.Filters.Xhtml.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Core.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Preview;
using Garletor.FileTypeSupport.Filters.Xml.Preview.FileTypePreviewComponents;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xhtml
{
    /// <summary>
    /// Component builder of the XHTML file type of the XML filter. An XHTML page is its own preview: the navigable
    /// preview is the translated page with its segments marked, written with an .html name
    /// (<see cref="ExternalPreviewFileTweaker"/>).
    /// </summary>
    [FileTypeComponentBuilder(Id = "Xhtml_FilterComponentBuilderExtension_Id",
                              Name = "Xhtml_FilterComponentBuilderExtension_Name",
                              Description = "Xhtml_FilterComponentBuilderExtension_Description")]
    public class XhtmlComponentBuilder : AbstractXmlFilterComponentBuilder, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
    {
        /// <summary>
        /// The container is cached between builds. It is null until ConfigureContainer first runs,
        /// and again after ResetContainer.
        /// </summary>
        private IContainer _container;

        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            IFileTypeInformation result = FileTypeManager.BuildFileTypeInformation();
            result.FileTypeDefinitionId = new FileTypeDefinitionId(XhtmlConstants.FileTypeDefinitionId);
            result.FileTypeName = new LocalizableString(Resources.FileTypeName);
            result.FileTypeDocumentName = new LocalizableString(Resources.FileTypeNameSingular);
            result.FileTypeDocumentsName = new LocalizableString(Resources.FileTypeNamePlural);
            result.Description = new LocalizableString(Resources.Description);
            // The dialog offers HTML extensions as well as XHTML ones, and new names get the xhtml
            // extension.
            result.FileDialogWildcardExpression = "*.xhtml;*.xht;*.html;*.htm";
            result.DefaultFileExtension = "xhtml";
            result.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Xml_2.Xhtml/Garletor.FileTypeSupport.Filters.Xhtml.FilterDefinition.ico");
            // These page ids follow the order of the settings classes in
            // PopulateDefaultSettingsBundle. Pages shared with plain XML keep the Xml_2 prefix.
            result.WinFormSettingsPageIds = new[]
            {
                "Xhtml_2_FileTypeDetectionSettings",
                "Xhtml_2_ParserSettings",
                "Xml_2_WriterSettings",
                "Xml_2_EntitySettings",
                "Xhtml_2_NamespaceMapping",
                "Xml_2_WhitespaceNormalization",
                "Xhtml_2_PreviewSettings",
                "Xhtml_2_ValidationSettings",
                "Xhtml_2_EmbedddedContentProcessor",
                "Xml_2_QuickTagsSettings",
            };
            return result;
        }

        public override INativeFileSniffer BuildFileSniffer(string name)
        {
            // Dropping the cached container first means this component is resolved from a newly
            // configured one.
            ResetContainer();
            return ConfigureContainer().Resolve<XhtmlFileSniffer>();
        }

        public override IFileExtractor BuildFileExtractor(string name)
        {
            ResetContainer();
            IFileExtractor result = FileTypeManager.BuildFileExtractor(ConfigureContainer().Resolve<XhtmlParser>(), this);
            // Bilingual processors are added in this order. Text instances are merged and
            // whitespace handled before embedded content and emoji are parsed.
            result.AddBilingualProcessor(new TextInstanceMergingProcessor());
            result.AddBilingualProcessor(new WhitespaceProcessor());
            result.AddBilingualProcessor(new RegexEmbeddedBilingualProcessor());
            result.AddBilingualProcessor(new EmojiParserProcessor());
            return result;
        }

        public override IFileGenerator BuildFileGenerator(string name)
        {
            ResetContainer();
            IFileGenerator result = FileTypeManager.BuildFileGenerator(ConfigureContainer().Resolve<XhtmlWriter>());
            // The embedded-content and emoji generators added here match the processors added at
            // extraction.
            result.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            result.AddBilingualProcessor(new RegexEmbeddedBilingualGenerator());
            result.AddBilingualProcessor(new EmojiWriterProcessor());
            return result;
        }

        /// <summary>
        /// The navigable preview is the translated page itself with its segments marked; no style sheet makes it.
        /// </summary>
        public override IAbstractGenerator BuildAbstractGenerator(string name)
        {
            if (name == "Generator_NavigablePreview")
            {
                // This is built exactly like the file generator, so it also resets the container.
                // It then gains the segment annotator and the preview tweaker.
                var generator = BuildFileGenerator(name);
                generator.AddBilingualProcessor(new XmlPreviewBilingualSegmentAnnotator<PreviewSettings>());
                generator.AddFileTweaker(new ExternalPreviewFileTweaker());
                return generator;
            }
            // Any other generator name is left to the base builder.
            return base.BuildAbstractGenerator(name);
        }

        public override IVerifierCollection BuildVerifierCollection(string name)
        {
            IVerifierCollection result = FileTypeManager.BuildVerifierCollection();
            // No reset here, so the validator comes from the container an earlier build left, or
            // from a new one if there is none.
            result.NativeVerifiers.Add(ConfigureContainer().Resolve<XhtmlValidator>());
            return result;
        }

        /// <summary>
        /// Each settings class writes its defaults under the configuration id. XhtmlParserSettings
        /// fills its rules from the embedded default bundle when reset.
        /// </summary>
        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            FileTypeSettingsBase[] settings =
            {
                new XhtmlFileTypeDetectionSettings(),
                new XhtmlParserSettings(),
                new XmlWriterSettings(),
                new UniqueEntitySettings(),
                new XhtmlNamespaceSettings(),
                new XmlWhitespaceHandlingSettings(),
                new PreviewSettings(),
                new XhtmlValidationSettings(),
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
            // One conversion is supplied per settings class, in the same order as
            // PopulateDefaultSettingsBundle.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<XhtmlFileTypeDetectionSettings>,
                SettingsFormatConverter.ConvertSettings<XhtmlParserSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWriterSettings>,
                SettingsFormatConverter.ConvertSettings<UniqueEntitySettings>,
                SettingsFormatConverter.ConvertSettings<XhtmlNamespaceSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWhitespaceHandlingSettings>,
                SettingsFormatConverter.ConvertSettings<PreviewSettings>,
                SettingsFormatConverter.ConvertSettings<XhtmlValidationSettings>,
                SettingsFormatConverter.ConvertSettings<EmbeddedContentProcessingSettings>,
                SettingsFormatConverter.ConvertSettings<EmbeddedContentRegexSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>);
        }

        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // Each id returned here must match a case in BuildFileTypePreviewComponent, or
            // building that component throws.
            return new[]
            {
                XhtmlFileTypePreviewComponent.Id,
                "XmlNodeTreeFileTypePreviewComponent"
            };
        }

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // A new component instance is returned on every call.
            switch (fileTypePreviewComponentId)
            {
                case XhtmlFileTypePreviewComponent.Id:
                    return new XhtmlFileTypePreviewComponent();
                case "XmlNodeTreeFileTypePreviewComponent":
                    return new XmlNodeTreeFileTypePreviewComponent();
                default:
                    throw new ArgumentException(@"Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
            }
        }

        private void ResetContainer()
        {
            // The next ConfigureContainer call builds a new container.
            _container = null;
        }

        private IContainer ConfigureContainer()
        {
            // Configure sets the static additional-modules hook on BootRegistry before
            // configuring. This is why every container built here includes the XHTML sniffer,
            // parser, writer and validator.
            return _container ?? (_container = XhtmlBootRegistry.Configure());
        }
    }
}
