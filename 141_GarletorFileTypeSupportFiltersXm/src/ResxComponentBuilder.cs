/*
 * Adds RESX support to the XML filter framework by describing the file type and building its
 * sniffer, extractor, generator, verifiers, default settings, settings converter and preview
 * components. The sniffer, parser and writer are resolved from an Autofac container that
 * ResxBootRegistry.Configure builds and one field caches. The sniffer, extractor and generator
 * builders clear that cache first, so each of them gets a newly configured container. The verifier
 * builder reuses whatever container is cached. The same eleven settings types are listed both for
 * writing defaults and for format conversion, so the two lists are kept in step.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Filters.Xml.Core.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Resx.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Autofac;

namespace Garletor.FileTypeSupport.Filters.Xml.Resx
{
    [FileTypeComponentBuilder(Id = "Resx_FilterComponentBuilderExtension_Id", Name = "Resx_FilterComponentBuilderExtension_Name", Description = "Resx_FilterComponentBuilderExtension_Description")]
	public class ResxComponentBuilder : AbstractXmlFilterComponentBuilder, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
	{
        /// <summary>
        /// Cached container; it stays null until ConfigureContainer first runs, and ResetContainer
        /// sets it back to null.
        /// </summary>
        private IContainer _container;

        /// <summary>
        /// Fills a new framework descriptor with the RESX definition id, localized names, the
        /// "*.resx" dialog filter and the icon; the name argument is not used. The settings page
        /// ids mix RESX-specific pages with shared XML pages.
        /// </summary>
        public override IFileTypeInformation BuildFileTypeInformation(string name)
		{
			IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
			fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(ResxConstants.FileTypeDefinitionId);
			fileTypeInformation.FileTypeName = new LocalizableString(Resources.FileTypeName);
			fileTypeInformation.FileTypeDocumentName = new LocalizableString(Resources.FileTypeNameSingular);
			fileTypeInformation.FileTypeDocumentsName = new LocalizableString(Resources.FileTypeNamePlural);
			fileTypeInformation.Description = new LocalizableString(Resources.Description);
			fileTypeInformation.FileDialogWildcardExpression = "*.resx";
			fileTypeInformation.DefaultFileExtension = "resx";
			fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Xml_2.Resx/Garletor.FileTypeSupport.Filters.Xml.Resx.RESX.ico");
            fileTypeInformation.WinFormSettingsPageIds = new[]
            {
                "Resx_2_FileTypeDetectionSettings",
                "Resx_2_ParserSettings",
                "Xml_2_WriterSettings",
                "Xml_2_EntitySettings",
                "Xml_2_NamespaceMapping",
                "Xml_2_WhitespaceNormalization",
                "Xml_2_PreviewSettings",
                "Xml_2_ValidationSettings",
                "Resx_2_EmbedddedContentProcessor",
                "Xml_2_QuickTagsSettings"
            };
            return fileTypeInformation;
		}

		public override INativeFileSniffer BuildFileSniffer(string name)
		{
		    // Dropping the cached container first means the sniffer comes from a container
		    // configured now, not one left over from an earlier build call.
		    ResetContainer();
		    return ConfigureContainer().Resolve<ResxFileSniffer>();
		}

        /// <summary>
        /// Only clears the field; the next ConfigureContainer call rebuilds the container.
        /// </summary>
        private void ResetContainer()
        {
            _container = null;
        }

		public override IFileExtractor BuildFileExtractor(string name)
		{
            ResetContainer();
            var parser = ConfigureContainer().Resolve<ResxParser>();

            // The extractor wraps the resolved parser and also receives this builder; the four
            // bilingual processors below are attached in the order written.
            IFileExtractor fileExtractor = FileTypeManager.BuildFileExtractor(parser, this);

            // bilingual processors
            fileExtractor.AddBilingualProcessor(new TextInstanceMergingProcessor());
			fileExtractor.AddBilingualProcessor(new WhitespaceProcessor());
			fileExtractor.AddBilingualProcessor(new RegexEmbeddedBilingualProcessor());
			fileExtractor.AddBilingualProcessor(new EmojiParserProcessor());

			return fileExtractor;
		}

		public override IFileGenerator BuildFileGenerator(string name)
		{
            ResetContainer();

            var writer = ConfigureContainer().Resolve<ResxWriter>();
			IFileGenerator fileGenerator = FileTypeManager.BuildFileGenerator(writer);
            // Generator processors are attached in the order written, after the writer is wrapped.
            fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            fileGenerator.AddBilingualProcessor(new RegexEmbeddedBilingualGenerator());
            fileGenerator.AddBilingualProcessor(new EmojiWriterProcessor());

            return fileGenerator;
		}

		public override IVerifierCollection BuildVerifierCollection(string name)
		{
            // Unlike the other build methods, this one does not reset the container. It resolves
            // the validator from the cached container if there is one and builds a container
            // otherwise.
            XmlValidator validator = ConfigureContainer().Resolve<XmlValidator>();

            IVerifierCollection verifierCollection = FileTypeManager.BuildVerifierCollection();
            verifierCollection.NativeVerifiers.Add(validator);

            return verifierCollection;
		}

        /// <summary>
        /// Writes each settings type's default values into the bundle under the given configuration
        /// id, with one SaveDefaultsToSettingsBundle call per instance.
        /// </summary>
        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsCollection = new FileTypeSettingsBase[]
            {
                new ResxFileTypeDetectionSettings(),
                new ResxParserSettings(),
                new XmlWriterSettings(),
                new Common.Settings.UniqueEntitySettings(),
                new XmlNamespaceSettings(),
                new XmlWhitespaceHandlingSettings(),
                new PreviewSettings(),
                new ValidationSettings(),
                new EmbeddedContentProcessingSettings(),
                new Processors.EmbeddedContentRegexSettings(),
                new Framework.Core.Settings.QuickInserts.QuickInsertsSettings()
            };

            foreach (var settings in settingsCollection)
            {
                settings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        private IContainer ConfigureContainer()
        {
            // Builds and caches the container on first use; ResxBootRegistry.Configure runs again
            // only after ResetContainer has set the field to null.
            return _container ?? (_container = Bootstrap.ResxBootRegistry.Configure());
        }

        public Garletor.FileTypeSupport.Framework.Core.Settings.IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // Each entry converts one settings type, and the types and their order match the list
            // in PopulateDefaultSettingsBundle.
            return new GenericFileTypeSettingsConverter(new SettingsBundleConverterMethod[]
                {
                    SettingsFormatConverter.ConvertSettings<ResxFileTypeDetectionSettings>,
                    SettingsFormatConverter.ConvertSettings<ResxParserSettings>,
                    SettingsFormatConverter.ConvertSettings<XmlWriterSettings>,
                    SettingsFormatConverter.ConvertSettings<Common.Settings.UniqueEntitySettings>,
                    SettingsFormatConverter.ConvertSettings<XmlNamespaceSettings>,
                    SettingsFormatConverter.ConvertSettings<XmlWhitespaceHandlingSettings>,
                    SettingsFormatConverter.ConvertSettings<PreviewSettings>,
                    SettingsFormatConverter.ConvertSettings<ValidationSettings>,
                    SettingsFormatConverter.ConvertSettings<EmbeddedContentProcessingSettings>,
                    SettingsFormatConverter.ConvertSettings<Processors.EmbeddedContentRegexSettings>,
                    SettingsFormatConverter.ConvertSettings<Framework.Core.Settings.QuickInserts.QuickInsertsSettings>
                }
            );
        }

        /// <summary>
        /// Returns the ids that BuildFileTypePreviewComponent accepts, as a new array on each call.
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
            switch (fileTypePreviewComponentId)
            {
                case "XmlNodeTreeFileTypePreviewComponent":
                    return new Preview.FileTypePreviewComponents.XmlNodeTreeFileTypePreviewComponent();
                case "SingleXsltBasedFileTypePreviewComponent":
                    return new Preview.FileTypePreviewComponents.SingleXsltBasedFileTypePreviewComponent();
                case "XsltPackageBasedFileTypePreviewComponent":
                    return new Preview.FileTypePreviewComponents.XsltPackageBasedFileTypePreviewComponent();
                // Any other id, for example an empty string, throws an ArgumentException that
                // names the parameter.
                default:
                    throw new ArgumentException(@"Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
            }
        }
    }
}
