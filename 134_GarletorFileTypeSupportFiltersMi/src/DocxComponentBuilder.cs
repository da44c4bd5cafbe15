/*
 * Exposes the Word document file type to the framework. It describes the type and builds its
 * sniffer, extractor, generator, quick tags, default settings, settings converter and preview
 * components on request. Each of these calls creates new objects, and the Build methods that read
 * FileTypeManager need it set first. The parser and writer are not handed a container. They get
 * the static ContainerFactory plus a lambda that wraps a given container in a configuration, so
 * they create their containers themselves.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.QuickTags;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
    /// <summary>
    /// The Word document file type (WordprocessingML): its sniffer, and the parser and writer of
    /// the Word filter, each over a container of its own (the boot registry with the Word
    /// registrars), so each conversion has its own contexts; its quick tags and its settings.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Docx_FilterComponentBuilderExtension_Id",
        Name = "Docx_FilterComponentBuilderExtension_Name",
        Description = "Docx_FilterComponentBuilderExtension_Description")]
    public class DocxComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider,
        IFileTypeSettingsConverterComponentBuilder, IQuickInsertsBuilder, IFileTypePreviewComponentsAware,
        IPreviewTransformationComponentsAware
    {
        /// <summary>
        /// Each call yields a freshly configured container.
        /// </summary>
        private static readonly Func<Container> ContainerFactory = () => BootRegistryWord.Extend(BootRegistry.Configure());

        /// <summary>
        /// Must be set before the Build methods that use it. They dereference it without a null
        /// check, so a null manager throws NullReferenceException.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // The manager supplies the information object; this method only fills in its id,
            // localized names, description and extensions from DocxStringResources.
            var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(DocxFilterConstants.FileTypeDefinitionId);
            fileTypeInformation.FileTypeName = new LocalizableString(DocxStringResources.FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(DocxStringResources.FileTypeDocumentName);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(DocxStringResources.FileTypeDocumentsName);
            fileTypeInformation.Description = new LocalizableString(DocxStringResources.FileTypeDescription);
            // Documents and templates, with and without macros; new files default to the docx
            // extension.
            fileTypeInformation.FileDialogWildcardExpression = "*.docx;*.dotx;*.docm;*.dotm";
            fileTypeInformation.DefaultFileExtension = "docx";
            return fileTypeInformation;
        }

        public INativeFileSniffer BuildFileSniffer(string name)
        {
            // A new sniffer with its own FileService on every call.
            return new DocxSniffer(new FileService());
        }

        public IFileExtractor BuildFileExtractor(string name)
        {
            // The parser gets the factory rather than a container, and the second lambda turns
            // each container it creates into a DocxParserConfiguration. The builder passes itself
            // to the manager as the second argument.
            return FileTypeManager.BuildFileExtractor(new DocxParser(ContainerFactory, container => new DocxParserConfiguration(container)), this);
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            // Same pattern as the extractor, with DocxWriterConfiguration wrapping each writer
            // container.
            var fileGenerator = FileTypeManager.BuildFileGenerator(new DocxWriter(ContainerFactory, container => new DocxWriterConfiguration(container)));
            // A paragraph left untranslated is written with its source text.
            fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            return fileGenerator;
        }

        /// <summary>
        /// Returns a full file generator, so the abstract generator also carries the copy-source
        /// processor.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name) => BuildFileGenerator(name);

        public IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            var quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();
            var quickTagBuilder = new DocxQuickTagBuilder(new QuickTagMetadataRepository()) { ItemFactory = new DocumentItemFactory() };
            // The quick tags built from the metadata repository become the standard set of the
            // quick tags object that the factory returns for a null argument.
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(quickTagBuilder.BuildQuickTags());
            return quickTagsFactory;
        }

        /// <summary>
        /// These six builders return null: preview sets, verifiers, preview application and
        /// control, additional generators and bilingual generator. Callers must handle that.
        /// </summary>
        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Writes the common defaults and then the non-translatable styles defaults into the
            // same bundle, under the same configuration id.
            new CommonSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            new UserSettingsNonTranslatableStyles().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // Conversion is delegated to ConvertSettings for CommonSettings, passed as a method
            // group.
            return new GenericFileTypeSettingsConverter(SettingsFormatConverter.ConvertSettings<CommonSettings>);
        }

        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // A one-element array holding the only id BuildFileTypePreviewComponent accepts.
            return new[] { DocxFileTypePreviewComponent.Id };
        }

        /// <summary>
        /// The Word preview is the only preview component; any other id is an ArgumentException.
        /// </summary>
        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // String == is ordinal and case-sensitive. An id that matches
            // DocxFileTypePreviewComponent.Id except for letter case falls through to the
            // exception.
            if (fileTypePreviewComponentId == DocxFileTypePreviewComponent.Id)
            {
                return new DocxFileTypePreviewComponent();
            }
            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }

        /// <summary>
        /// A new list with one transformation component on every call.
        /// </summary>
        public List<IPreviewTransformationComponent> GetPreviewTransformationComponents() =>
            new List<IPreviewTransformationComponent> { new DocxPreviewTransformationComponent() };

        /// <summary>
        /// The quick inserts of Word documents, those the quick tags offer: the formatting tag
        /// pairs and the non-breaking and optional hyphens.
        /// </summary>
        public List<QuickInsertIds> BuildQuickInsertIdList()
        {
            // A new list on every call, so a caller may change it without affecting later calls.
            // The eight ids are six formatting tag pairs and two hyphens.
            return new List<QuickInsertIds>
            {
                QuickInsertIds.qBold,
                QuickInsertIds.qItalic,
                QuickInsertIds.qUnderline,
                QuickInsertIds.qSuperscript,
                QuickInsertIds.qSubscript,
                QuickInsertIds.qSmallCaps,
                QuickInsertIds.qNonBreakingHyphen,
                QuickInsertIds.qSoftHyphen
            };
        }
    }
}
