using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ppt
{
	/// <summary>
	/// The PowerPoint 97-2003 file type: its own sniffer, and the PowerPoint filter's (PresentationML)
	/// components, the extractor reading a PowerPoint Open XML copy of the file and the generator
	/// writing the translation back in the file's own format.
	/// </summary>
	[FileTypeComponentBuilder(
		Id = "Ppt_FilterComponentBuilderExtension_Id",
		Name = "Ppt_FilterComponentBuilderExtension_Name",
		Description = "Ppt_FilterComponentBuilderExtension_Description")]
	public class PptFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware,
		IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
	{
		private readonly PptxComponentBuilder _pptxComponentBuilder = new PptxComponentBuilder();
		private IFileTypeManager _fileTypeManager;

		public IFileTypeManager FileTypeManager
		{
			get => _fileTypeManager;
			set
			{
				_fileTypeManager = value;
				_pptxComponentBuilder.FileTypeManager = value;
			}
		}

		public IFileTypeDefinition FileTypeDefinition { get; set; }

		public IFileTypeInformation BuildFileTypeInformation(string name)
		{
			var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
			fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(PptFilterConstants.FileTypeDefinitionId);
			fileTypeInformation.FileTypeName = new LocalizableString(StringResources.Microsoft_PowerPoint_97_2003);
			fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeNameSingular);
			fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeNamePlural);
			fileTypeInformation.Description = new LocalizableString(StringResources.FileTypeDescription);
			fileTypeInformation.FileDialogWildcardExpression = "*.ppt;*.pps;*.pot";
			fileTypeInformation.DefaultFileExtension = "ppt";
			return fileTypeInformation;
		}

		public INativeFileSniffer BuildFileSniffer(string name) => new PptSniffer();

		public IFileExtractor BuildFileExtractor(string name)
		{
			var extractor = _pptxComponentBuilder.BuildFileExtractor(name);
			extractor.AddFileTweaker(new PptPreTweaker());
			return extractor;
		}

		public IFileGenerator BuildFileGenerator(string name)
		{
			var generator = _pptxComponentBuilder.BuildFileGenerator(name);
			generator.AddFileTweaker(new PptPostTweaker { RequireValidEncoding = false });
			return generator;
		}

		public IAbstractGenerator BuildAbstractGenerator(string name) => BuildFileGenerator(name);

		public IQuickTagsFactory BuildQuickTagsFactory(string name) => _pptxComponentBuilder.BuildQuickTagsFactory(name);

		public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => _pptxComponentBuilder.BuildPreviewSetsFactory(name);

		public IVerifierCollection BuildVerifierCollection(string name) => _pptxComponentBuilder.BuildVerifierCollection(name);

		public IAbstractPreviewApplication BuildPreviewApplication(string name) => _pptxComponentBuilder.BuildPreviewApplication(name);

		public IAbstractPreviewControl BuildPreviewControl(string name) => _pptxComponentBuilder.BuildPreviewControl(name);

		public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => _pptxComponentBuilder.BuildAdditionalGeneratorsInfo(name);

		public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => _pptxComponentBuilder.BuildBilingualGenerator(name);

		public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
			_pptxComponentBuilder.PopulateDefaultSettingsBundle(settingsBundle, fileTypeConfigurationId);
		}

		public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name) => _pptxComponentBuilder.BuildFileTypeSettingsConverter(name);

		public IReadOnlyList<string> GetFileTypePreviewComponentIds() => new[] { PptFileTypePreviewComponent.Id };

		public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
		{
			if (fileTypePreviewComponentId == PptFileTypePreviewComponent.Id)
			{
				return new PptFileTypePreviewComponent();
			}
			throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
		}
	}
}
