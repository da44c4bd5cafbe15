/*
 * Registers the Photoshop filter with the file type manager and builds each of its components on
 * request. Every sniffer, extractor, generator and quick tag set is resolved from a fresh
 * BootRegistry container, so components built by separate calls do not share state. The generator
 * name decides between the preview writer and the normal bilingual writer. Default settings and
 * settings conversion both come from CommonSettings, and the one preview component has a fixed id.
 * Components the filter does not supply are returned as null.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Photoshop.Bootstrap;
using Garletor.FileTypeSupport.Filters.Photoshop.QuickInsert;
using Garletor.FileTypeSupport.Filters.Photoshop.Settings;
using Garletor.FileTypeSupport.Filters.Photoshop.Writer;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop
{
    /// <summary>
    /// The Photoshop file type: the text layers of .psd images. Each extractor and generator gets its own container
    /// (see <see cref="BootRegistry"/>); the preview writes the translated image as a picture.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Photoshop_FilterComponentBuilder_Id",
        Name = "Photoshop_FilterComponentBuilderExtension_Name",
        Description = "Photoshop_FilterComponentBuilderExtension_Description")]
    public class PhotoshopFileTypeComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware,
        IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
    {
        /// <summary>
        /// Used as the FileTypeDefinitionId of the information built below; the same string
        /// identifies this file type in the file type manager.
        /// </summary>
        public const string FileTypeDefinitionId = "Photoshop v 1.0.0.0";

        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var info = FileTypeManager.BuildFileTypeInformation();
            info.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            info.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            info.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeNameSingular);
            info.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeNamePlural);
            info.Description = new LocalizableString(StringResources.FileTypeDescription);
            // The dialog wildcard and the default extension both limit the type to .psd files.
            info.FileDialogWildcardExpression = "*.psd";
            info.DefaultFileExtension = "psd";
            return info;
        }

        public INativeFileSniffer BuildFileSniffer(string name)
        {
            // The sniffer that checks candidate files comes from the filter's own container, like
            // the other components built here.
            return BootRegistry.Configure().Resolve<INativeFileSniffer>();
        }

        public IFileExtractor BuildFileExtractor(string name)
        {
            // The manager wraps the resolved parser in an extractor, and this builder is passed
            // along with it.
            return FileTypeManager.BuildFileExtractor(BootRegistry.Configure().Resolve<IBilingualParser>(), this);
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            // A fresh container is configured for each generator, so the writer and its context
            // serve this generator alone.
            var container = BootRegistry.Configure();
            // The preview shows the translated image as a picture.
            var writer = name == "Generator_BcmBasedPreview"
                ? container.Resolve<PhotoshopPreviewWriter>()
                : container.Resolve<IBilingualWriter>();
            var fileGenerator = FileTypeManager.BuildFileGenerator(writer);
            // CopySourceToEmptyTargetProcessor is added to every generator built here, including
            // the preview one, and runs before the writer gets the paragraph units.
            fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            return fileGenerator;
        }

        /// <summary>
        /// The abstract generator is the same file generator, so it too chooses its writer by name.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name) => BuildFileGenerator(name);

        public IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            var quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(BootRegistry.Configure().Resolve<PhotoshopQuickTagBuilder>().BuildStandardQuickTags());
            return quickTagsFactory;
        }

        /// <summary>
        /// Each builder that returns null reports that this filter has no such component.
        /// </summary>
        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The defaults come from a new CommonSettings, whose constructor resets it to its
            // defaults, so the bundle gets ExtractHiddenLayers = false.
            new CommonSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // The converter is bound to CommonSettings, the same class that the parser and
            // PopulateDefaultSettingsBundle use.
            return new GenericFileTypeSettingsConverter(SettingsFormatConverter.ConvertSettings<CommonSettings>);
        }

        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // Only one preview component is listed, and its id is the single one
            // BuildFileTypePreviewComponent accepts.
            return new[] { PhotoshopFileTypePreviewComponent.Id };
        }

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            if (fileTypePreviewComponentId == PhotoshopFileTypePreviewComponent.Id)
            {
                return new PhotoshopFileTypePreviewComponent();
            }

            // Any id other than the listed one throws, rather than returning null as the builders
            // above do.
            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }
    }
}
