/*
 * Builds the components of a Word binary file type by wrapping a DOCX component builder. Its own
 * file type information sets the ID, names, extensions, icon and settings pages. The sniffer,
 * extractor and generator come from the DOCX builder, with Aspose conversion added: the sniffer
 * converts to OOXML before sniffing, the extractor converts the original file to OOXML before
 * extraction, and the generator turns the OOXML output back into the binary format. Every other
 * component and the default settings come straight from the DOCX builder. The file type manager
 * must be set first, because the setter also passes it to the inner builder.
 */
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
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Version = System.Version;

namespace Garletor.FileTypeSupport.Filters.Doc
{
	[FileTypeComponentBuilder(
		Id = "Doc_FilterComponentBuilderExtension_Id",
		Name = "Doc_FilterComponentBuilderExtension_Name",
		Description = "Doc_FilterComponentBuilderExtension_Description")]
	public class DocFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware,
		IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware, IQuickInsertsBuilder
	{
		/// <summary>
		/// Created in the constructor and never replaced, so it is never null when a Build method
		/// delegates to it.
		/// </summary>
		private readonly DocxComponentBuilder _docxComponentBuilder;

		public IFileTypeManager FileTypeManager
		{
			get
			{
				return _fileTypeManager;
			}
			// Passing the manager down keeps both builders on the same manager. Setting the
			// backing field alone would leave the inner builder without one.
			set
			{
				_fileTypeManager = value;
				_docxComponentBuilder.FileTypeManager = _fileTypeManager;
			}
		}

		public IFileTypeDefinition FileTypeDefinition { get; set; }

		private IFileTypeManager _fileTypeManager;

		public DocFilterComponentBuilder()
		{
			_docxComponentBuilder = new DocxComponentBuilder();
		}

		/// <summary>
		/// Asks the manager for an empty information object and fills it in, so FileTypeManager
		/// must be set before this call. The name argument is not used.
		/// </summary>
		public virtual IFileTypeInformation BuildFileTypeInformation(String name)
		{
			IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
			fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("DOC v 2.0.0.0");
			fileTypeInformation.FileTypeName = new LocalizableString(StringResources.Microsoft_Word_97_2003);
			fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeNameSingular);
			fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeNamePlural);
			fileTypeInformation.Description = new LocalizableString(StringResources.FileTypeDescription);
			fileTypeInformation.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
			// One filter covers .doc, .dot and .wps. At save time ExtensionToAsposeFormatMapper
			// maps ".dot" to Dot and every other extension, .wps included, to Doc.
			fileTypeInformation.FileDialogWildcardExpression = "*.doc;*.dot;*.wps";
			fileTypeInformation.DefaultFileExtension = "doc";
			fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Doc/Garletor.FileTypeSupport.Filters.Doc.Word2003Doc.ico");
			// The two platforms list their settings pages under different IDs, so each gets its
			// own array.
			fileTypeInformation.SilverlightSettingsPageIds = new[] { "NonTranslatableStylesSettings_2", "CommonSettings_2", "QuickInsertsSettingsPageId", "FontMappingSettings" };
			fileTypeInformation.WinFormSettingsPageIds = new[] { "DocxUserSettingsNonTranslatableStyles_2", "DocxCommonSettings_2", "DocxRegexEmbeddedContentSettings", "QuickInserts_Settings", "FontMapping_Settings" };
			return fileTypeInformation;
		}

		/// <summary>
		/// The DOCX sniffer is wrapped, not replaced: DocSniffer converts the file to OOXML and
		/// hands the temporary copy to it.
		/// </summary>
		public virtual INativeFileSniffer BuildFileSniffer(String name)
		{
			INativeFileSniffer docxSniffer = _docxComponentBuilder.BuildFileSniffer(name);
			return new DocSniffer(docxSniffer);
		}

		public virtual IFileExtractor BuildFileExtractor(String name)
		{
			IFileExtractor extractor = _docxComponentBuilder.BuildFileExtractor(name);
			// Before extraction, the pre-tweaker writes an OOXML copy of the original file to the
			// input path the DOCX extractor reads.
			extractor.AddFileTweaker(new DocPreTweaker());
			return extractor;
		}

		public virtual IFileGenerator BuildFileGenerator(String name)
		{
			IFileGenerator generator = _docxComponentBuilder.BuildFileGenerator(name);
			// After the DOCX generator writes its output, the post-tweaker rewrites that file in
			// place in the binary Word format.
			generator.AddFileTweaker(new DocPostTweaker{RequireValidEncoding=false});
			return generator;
		}

		/// <summary>
		/// This method and the Build methods after it return the DOCX builder's components
		/// unchanged, because once converted the content is OOXML.
		/// </summary>
		public virtual IPreviewSetsFactory BuildPreviewSetsFactory(String name)
		{
			return _docxComponentBuilder.BuildPreviewSetsFactory(name);
		}

		public virtual IAbstractPreviewApplication BuildPreviewApplication(String name)
		{
			return _docxComponentBuilder.BuildPreviewApplication(name);
		}

		public virtual IAbstractPreviewControl BuildPreviewControl(String name)
		{
			return _docxComponentBuilder.BuildPreviewControl(name);
		}

		public virtual IAbstractGenerator BuildAbstractGenerator(String name)
		{
			return _docxComponentBuilder.BuildAbstractGenerator(name);
		}

		public virtual IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(String name)
		{
			return _docxComponentBuilder.BuildAdditionalGeneratorsInfo(name);
		}

		public virtual IBilingualDocumentGenerator BuildBilingualGenerator(String name)
		{
			return _docxComponentBuilder.BuildBilingualGenerator(name);
		}

		public virtual IQuickTagsFactory BuildQuickTagsFactory(String name)
		{
			return _docxComponentBuilder.BuildQuickTagsFactory(name);
		}

		public virtual IVerifierCollection BuildVerifierCollection(String name)
		{
			return _docxComponentBuilder.BuildVerifierCollection(name);
		}

		public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, String fileTypeConfigurationId)
		{
			_docxComponentBuilder.PopulateDefaultSettingsBundle(settingsBundle, fileTypeConfigurationId);
		}

		public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(String name)
		{
			return _docxComponentBuilder.BuildFileTypeSettingsConverter(name);
		}

		/// <summary>
		/// Exactly one preview component is offered. Its ID is the only one
		/// BuildFileTypePreviewComponent accepts.
		/// </summary>
		public IReadOnlyList<string> GetFileTypePreviewComponentIds()
		{
			return new[] { DocFileTypePreviewComponent.Id };
		}

		/// <summary>
		/// Returns a new component on each call. Any other ID, null included, fails the ordinal
		/// string comparison and throws ArgumentException.
		/// </summary>
		public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
		{
			if (fileTypePreviewComponentId == DocFileTypePreviewComponent.Id)
			{
				return new DocFileTypePreviewComponent();
			}
			throw new ArgumentException("Preview component with the specified id does not exist.", "fileTypePreviewComponentId");
		}

		public List<QuickInsertIds> BuildQuickInsertIdList()
		{
			return _docxComponentBuilder.BuildQuickInsertIdList();
		}
	}
}
