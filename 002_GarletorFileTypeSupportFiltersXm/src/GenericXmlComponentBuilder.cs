/*
 * Builds the generic XML file type's parts for the framework: its information, sniffer, extractor,
 * generator, verifier, default settings, settings converter and preview components. The sniffer,
 * parser, writer and validator are resolved from an Autofac container that BootRegistry makes,
 * with GenericXmlParser and GenericXmlWriter added. The other parts are created directly. The
 * container is kept in a field. The sniffer, extractor and generator methods drop it first, so
 * each gets new single instances. The verifier reuses whichever container was built last, or
 * builds one if there is none.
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
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap;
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

namespace Garletor.FileTypeSupport.Filters.Xml
{
	/// <summary>
	/// The component builder of the generic XML file type ("XML: Any"): any well-formed XML, with
	/// parser rules made from the document itself. Each sniffer, extractor and generator gets a
	/// container of its own; the verifier shares the generator's.
	/// </summary>
	[FileTypeComponentBuilder(Id = "Xml_2_FilterComponentBuilderExtension_Id",
		Name = "Xml_2_FilterComponentBuilderExtension_Name",
		Description = "Xml_2_FilterComponentBuilderExtension_Description")]
	public class GenericXmlComponentBuilder : AbstractXmlFilterComponentBuilder, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
	{
		/// <summary>
		/// Null until ConfigureContainer runs, and again after each ResetContainer.
		/// </summary>
		private IContainer _container;

		public override IFileTypeInformation BuildFileTypeInformation(string name)
		{
			var result = FileTypeManager.BuildFileTypeInformation();
			result.FileTypeDefinitionId = new FileTypeDefinitionId(GenericXmlConstants.FileTypeDefinitionId);
			result.FileTypeName = new LocalizableString(Resources.Generic_XML_FileTypeName);
			result.FileTypeDocumentName = new LocalizableString(Resources.Generic_XML_FileTypeNameSingular);
			result.FileTypeDocumentsName = new LocalizableString(Resources.Generic_XML_FileTypeNamePlural);
			result.Description = new LocalizableString(Resources.Generic_XML_FileTypeDescription);
			// The dialog filter and the default extension both take *.xml files.
			result.FileDialogWildcardExpression = "*.xml";
			result.DefaultFileExtension = "xml";
			result.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Xml_2/Garletor.FileTypeSupport.Filters.Xml.FilterDefinition.ico");
			result.WinFormSettingsPageIds = new[]
			{
				"Xml_2_FileTypeDetectionSettings",
				"Xml_2_WriterSettings",
				"Xml_2_EntitySettings",
				"Xml_2_WhitespaceNormalization",
				"Xml_2_PreviewSettings",
				"Xml_2_ValidationSettings",
				"XmlEmbedddedContentProcessor_Settings",
				"Xml_2_QuickTagsSettings",
			};
			return result;
		}

		public override INativeFileSniffer BuildFileSniffer(string name)
		{
			// A fresh container means fresh single instances, so state an earlier sniffer,
			// extractor or generator left in the core's contexts is not carried over.
			ResetContainer();
			return ConfigureContainer().Resolve<GenericXmlFileSniffer>();
		}

		public override IFileExtractor BuildFileExtractor(string name)
		{
			ResetContainer();
			// The parser comes from the new container; the extractor then gets its bilingual
			// processors in this order.
			var result = FileTypeManager.BuildFileExtractor(ConfigureContainer().Resolve<GenericXmlParser>(), this);
			result.AddBilingualProcessor(new TextInstanceMergingProcessor());
			result.AddBilingualProcessor(new WhitespaceProcessor());
			result.AddBilingualProcessor(new RegexEmbeddedBilingualProcessor());
			result.AddBilingualProcessor(new EmojiParserProcessor());
			return result;
		}

		public override IFileGenerator BuildFileGenerator(string name)
		{
			ResetContainer();
			// The writer comes from the new container; the generator then gets its bilingual
			// processors in this order.
			var result = FileTypeManager.BuildFileGenerator(ConfigureContainer().Resolve<GenericXmlWriter>());
			result.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
			result.AddBilingualProcessor(new RegexEmbeddedBilingualGenerator());
			result.AddBilingualProcessor(new EmojiWriterProcessor());
			return result;
		}

		public override IVerifierCollection BuildVerifierCollection(string name)
		{
			var result = FileTypeManager.BuildVerifierCollection();
			// No reset here: called after BuildFileGenerator, the validator is resolved from the
			// generator's container.
			result.NativeVerifiers.Add(ConfigureContainer().Resolve<XmlValidator>());
			return result;
		}

		public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
			// The same eleven settings classes that BuildFileTypeSettingsConverter lists; a new
			// settings class belongs in both lists.
			FileTypeSettingsBase[] settings =
			{
				new FileTypeDetectionSettings(),
				new XmlParserSettings(),
				new XmlWriterSettings(),
				new UniqueEntitySettings(),
				new XmlNamespaceSettings(),
				new XmlWhitespaceHandlingSettings(),
				new PreviewSettings(),
				new ValidationSettings(),
				new EmbeddedContentProcessingSettings(),
				new EmbeddedContentRegexSettings(),
				new QuickInsertsSettings(),
			};
			// Each settings object writes its own defaults into the bundle under the configuration
			// id.
			foreach (var setting in settings)
			{
				setting.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
			}
		}

		public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
		{
			return new GenericFileTypeSettingsConverter(
				SettingsFormatConverter.ConvertSettings<FileTypeDetectionSettings>,
				SettingsFormatConverter.ConvertSettings<XmlParserSettings>,
				SettingsFormatConverter.ConvertSettings<XmlWriterSettings>,
				SettingsFormatConverter.ConvertSettings<UniqueEntitySettings>,
				SettingsFormatConverter.ConvertSettings<XmlNamespaceSettings>,
				SettingsFormatConverter.ConvertSettings<XmlWhitespaceHandlingSettings>,
				SettingsFormatConverter.ConvertSettings<PreviewSettings>,
				SettingsFormatConverter.ConvertSettings<ValidationSettings>,
				SettingsFormatConverter.ConvertSettings<EmbeddedContentProcessingSettings>,
				SettingsFormatConverter.ConvertSettings<EmbeddedContentRegexSettings>,
				SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>);
		}

		public IReadOnlyList<string> GetFileTypePreviewComponentIds()
		{
			// These ids and the cases in BuildFileTypePreviewComponent must stay in step.
			return new[]
			{
				XmlNodeTreeFileTypePreviewComponent.Id,
				SingleXsltBasedFileTypePreviewComponent.Id,
				XsltPackageBasedFileTypePreviewComponent.Id
			};
		}

		public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
		{
			// Each call returns a new component; an unknown id throws ArgumentException.
			switch (fileTypePreviewComponentId)
			{
				case XmlNodeTreeFileTypePreviewComponent.Id:
					return new XmlNodeTreeFileTypePreviewComponent();
				case SingleXsltBasedFileTypePreviewComponent.Id:
					return new SingleXsltBasedFileTypePreviewComponent();
				case XsltPackageBasedFileTypePreviewComponent.Id:
					return new XsltPackageBasedFileTypePreviewComponent();
				default:
					throw new ArgumentException(@"Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
			}
		}

		private void ResetContainer()
		{
			_container = null;
		}

		private IContainer ConfigureContainer()
		{
			// Builds only when no container is kept; otherwise the kept one is returned.
			if (_container == null)
			{
				// RegisterAdditionalModules is static and shared by every user of BootRegistry, so
				// it is set right before Configure and replaces whatever was set there before.
				BootRegistry.RegisterAdditionalModules = builder =>
				{
					// Registered without SingleInstance, so Autofac makes a new parser or writer
					// on each resolve, while the core services stay single within the container.
					builder.RegisterType<GenericXmlParser>();
					builder.RegisterType<GenericXmlWriter>();
				};
				_container = BootRegistry.Configure();
			}
			return _container;
		}
	}
}
