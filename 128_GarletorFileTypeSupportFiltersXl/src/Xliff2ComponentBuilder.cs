using System;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xliff2.Constants;
using Garletor.FileTypeSupport.Filters.Xliff2.Resources;
using Garletor.FileTypeSupport.Filters.Xliff2.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2
{
	/// <summary>
	/// The XLIFF 2.0 file type: its information, sniffer, parser, writer and default settings. Each
	/// component gets a container of its own. The attribute values are keys of the plug-in resources.
	/// </summary>
	[FileTypeComponentBuilder(
		Id = "Xliff2_FilterComponentBuilderExtension_Id",
		Name = "Xliff2_FilterComponentBuilderExtension_Name",
		Description = "Xliff2_FilterComponentBuilderExtension_Description")]
	public class Xliff2ComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder
	{
		public IFileTypeManager FileTypeManager { get; set; }

		public IFileTypeDefinition FileTypeDefinition { get; set; }

		public IFileTypeInformation BuildFileTypeInformation(string name)
		{
			var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
			fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(XliffConstants.FileTypeDefinitionId);
			fileTypeInformation.FileTypeName = new LocalizableString(StringResources.FileTypeName);
			fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeNameSingular);
			fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeNamePlural);
			fileTypeInformation.Description = new LocalizableString(StringResources.FilterDescription);
			fileTypeInformation.FileDialogWildcardExpression = "*.xlf;*.xliff";
			fileTypeInformation.DefaultFileExtension = "xlf";
			fileTypeInformation.FileTypeFrameworkVersion = new Version("1.0.0.0");
			fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Xliff2/Garletor.FileTypeSupport.Filters.Xliff2.Resources.FilterDefinition.ico");
			return fileTypeInformation;
		}

		public INativeFileSniffer BuildFileSniffer(string name)
		{
			return BootRegistry.Configure().Resolve<INativeFileSniffer>();
		}

		public IFileExtractor BuildFileExtractor(string name)
		{
			var fileExtractor = FileTypeManager.BuildFileExtractor(BootRegistry.Configure().Resolve<IBilingualParser>(), this);
			fileExtractor.AddBilingualProcessor(new SegmentRenumberingTrigger());
			return fileExtractor;
		}

		public IFileGenerator BuildFileGenerator(string name)
		{
			return FileTypeManager.BuildFileGenerator(BootRegistry.Configure().Resolve<IBilingualWriter>());
		}

		public IAbstractGenerator BuildAbstractGenerator(string name)
		{
			return null;
		}

		public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
		{
			return null;
		}

		public IBilingualDocumentGenerator BuildBilingualGenerator(string name)
		{
			return null;
		}

		public IAbstractPreviewApplication BuildPreviewApplication(string name)
		{
			return null;
		}

		public IAbstractPreviewControl BuildPreviewControl(string name)
		{
			return null;
		}

		public IPreviewSetsFactory BuildPreviewSetsFactory(string name)
		{
			return FileTypeManager.BuildPreviewSetsFactory();
		}

		public IQuickTagsFactory BuildQuickTagsFactory(string name)
		{
			return FileTypeManager.BuildQuickTagsFactory();
		}

		public IVerifierCollection BuildVerifierCollection(string name)
		{
			return FileTypeManager.BuildVerifierCollection();
		}

		public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
			new SegmentStatusMappingSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
			new WhitespaceSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
		}

		public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
		{
			return new GenericFileTypeSettingsConverter(
				SettingsFormatConverter.ConvertSettings<SegmentStatusMappingSettings>,
				SettingsFormatConverter.ConvertSettings<WhitespaceSettings>);
		}
	}
}
