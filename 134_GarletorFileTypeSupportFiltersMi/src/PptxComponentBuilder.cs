/*
 * Exposes the PowerPoint presentation file type to the framework in the same way as the Word
 * builder, with three differences. PptxParser and PptxWriter are built without arguments, and the
 * default settings are only the common ones. The class also does not implement
 * IQuickInsertsBuilder, so it offers no quick insert list, though it still builds quick tags. The
 * Build methods that read FileTypeManager need it set beforehand, and each call creates new
 * objects.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.QuickTags;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Pptx;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
    /// <summary>
    /// The PowerPoint presentation file type (PresentationML): its sniffer, and the parser and
    /// writer of the PowerPoint filter, each over a container of its own, so each conversion has
    /// its own contexts; its quick tags and its settings.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Pptx_FilterComponentBuilderExtension_Id",
        Name = "Pptx_FilterComponentBuilderExtension_Name",
        Description = "Pptx_FilterComponentBuilderExtension_Description")]
    public class PptxComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider,
        IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware, IPreviewTransformationComponentsAware
    {
        /// <summary>
        /// Must be set before the Build methods that use it, since they dereference it without a
        /// null check.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // The manager supplies the information object; this method fills in its id, localized
            // names and description from PptxStringResources, then the extensions.
            var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(PptxFilterConstants.FileTypeDefinitionId);
            fileTypeInformation.FileTypeName = new LocalizableString(PptxStringResources.FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(PptxStringResources.FileTypeDocumentName);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(PptxStringResources.FileTypeDocumentsName);
            fileTypeInformation.Description = new LocalizableString(PptxStringResources.FileTypeDescription);
            // Presentations, templates and slide shows, with and without macros; new files default
            // to the pptx extension.
            fileTypeInformation.FileDialogWildcardExpression = "*.pptx;*.potx;*.ppsx;*.pptm;*.potm;*.ppsm";
            fileTypeInformation.DefaultFileExtension = "pptx";
            return fileTypeInformation;
        }

        public INativeFileSniffer BuildFileSniffer(string name)
        {
            // A new sniffer with its own FileService on every call.
            return new PptxSniffer(new FileService());
        }

        public IFileExtractor BuildFileExtractor(string name)
        {
            // Unlike the Word builder, the parser gets no container factory or configuration
            // lambda; the builder passes itself to the manager as the second argument.
            return FileTypeManager.BuildFileExtractor(new PptxParser(), this);
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            // The writer is likewise built without arguments.
            var fileGenerator = FileTypeManager.BuildFileGenerator(new PptxWriter());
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
            // Same quick tag setup as Word, using the PowerPoint quick tag builder; its tags
            // become the standard set of the quick tags object returned for a null argument.
            var quickTagBuilder = new PptxQuickTagBuilder(new QuickTagMetadataRepository()) { ItemFactory = new DocumentItemFactory() };
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(quickTagBuilder.BuildQuickTags());
            return quickTagsFactory;
        }

        /// <summary>
        /// These six builders return null, the same as in the Word builder; callers must handle
        /// that.
        /// </summary>
        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Only the common defaults are written; there is no second settings class as in the
            // Word builder.
            new CommonSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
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
            return new[] { PptxFileTypePreviewComponent.Id };
        }

        /// <summary>
        /// The Pptx preview is the only preview component; any other id is an ArgumentException.
        /// </summary>
        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // String == is ordinal and case-sensitive, so an id differing from
            // PptxFileTypePreviewComponent.Id only in letter case still throws.
            if (fileTypePreviewComponentId == PptxFileTypePreviewComponent.Id)
            {
                return new PptxFileTypePreviewComponent();
            }

            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }

        /// <summary>
        /// A new list with one transformation component on every call.
        /// </summary>
        public List<IPreviewTransformationComponent> GetPreviewTransformationComponents() =>
            new List<IPreviewTransformationComponent> { new PptxPreviewTransformationComponent() };
    }
}
