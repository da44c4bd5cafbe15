/*
 * Supplies the framework, on request, with each part of the JSON file type: its information,
 * sniffer, extractor, generator, preview sets, default settings and file type preview component.
 * The extractor wraps a new JsonParser and the generator a new JsonWriter, and each of these calls
 * BootRegistry.Configure when it is created. Only BuildPreviewApplication reads the name argument;
 * every other builder ignores it. FileTypeManager must be set before the information, extractor,
 * generator or preview sets are built, because those builders call it. Builders for parts this
 * file type does not offer return null.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Json.Bootstrap;
using Garletor.FileTypeSupport.Filters.Json.Preview;
using Garletor.FileTypeSupport.Filters.Json.Resources;
using Garletor.FileTypeSupport.Filters.Json.Settings;
using Garletor.FileTypeSupport.Filters.Json.Sniffer;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.Json
{
    /// <summary>
    /// The JSON file type: its information, sniffer, parser, writer, default settings and preview.
    /// The attribute values are keys of the plug-in resources.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Json_FilterComponentBuilder_Id", Name = "Json_FilterComponentBuilderExtension_Name", Description = "Json_FilterComponentBuilderExtension_Description")]
    internal class JsonFileTypeComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider, IPreviewTransformationComponentsAware, IFileTypePreviewComponentsAware
    {
        /// <summary>
        /// The id of this file type definition. JsonFileTypePreviewComponent returns the same value
        /// as its ComponentBuilderId, which ties the preview component to this builder.
        /// </summary>
        internal const string FileTypeDefinitionId = "Json v 1.0.0.0";

        /// <summary>
        /// Set from outside; until it is set, the builders that call it fail.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var info = FileTypeManager.BuildFileTypeInformation();
            // The same constant the preview component reports, so the information and the preview
            // name one definition.
            info.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            info.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            info.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeDocumentName);
            info.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeDocumentsName);
            info.Description = new LocalizableString(StringResources.FileTypeDescription);
            // The dialog pattern keeps its "*." prefix, while the default extension below is
            // stored without the dot.
            info.FileDialogWildcardExpression = "*.json";
            info.DefaultFileExtension = "json";
            // The ids of the settings pages shown for this file type.
            info.WinFormSettingsPageIds = new[] { "JsonParserSettings" };
            return info;
        }

        /// <summary>
        /// Null: this file type offers no quick tags.
        /// </summary>
        public IQuickTagsFactory BuildQuickTagsFactory(string name) => null;

        /// <summary>
        /// The sniffer is resolved with whatever dependencies that configured container supplies.
        /// </summary>
        public INativeFileSniffer BuildFileSniffer(string name) => BootRegistry.Configure().Resolve<JsonSniffer>();

        /// <summary>
        /// Each extractor gets a new JsonParser, so parser state and settings are never shared
        /// between extractions.
        /// </summary>
        public IFileExtractor BuildFileExtractor(string name) => FileTypeManager.BuildFileExtractor(new JsonParser(), this);

        public IFileGenerator BuildFileGenerator(string name)
        {
            // Each generator wraps a new JsonWriter with its own state.
            var fileGenerator = FileTypeManager.BuildFileGenerator(new JsonWriter());
            // An untranslated value keeps its source text instead of becoming empty.
            fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            return fileGenerator;
        }

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        /// <summary>
        /// The abstract generator is the same file generator, source-copy processor included.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name) => BuildFileGenerator(name);

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            var previewSetsFactory = FileTypeManager.BuildPreviewSetsFactory();
            var previewSet = previewSetsFactory.CreatePreviewSet();
            // The set, its generator id and its preview application id all use "ExternalPreview".
            previewSet.Id = new PreviewSetId("ExternalPreview");
            previewSet.Name = new LocalizableString(StringResources.ExternalPreview_Name);
            previewSet.Description = new LocalizableString(StringResources.ExternalPreview_Description);
            // Source and target each get a preview type object of their own.
            previewSet.Source = CreateApplicationPreview(previewSetsFactory);
            previewSet.Target = CreateApplicationPreview(previewSetsFactory);
            // The set is added to the collection GetPreviewSets(null) returns, then named as that
            // collection's default application preview.
            previewSetsFactory.GetPreviewSets(null).Add(previewSet);
            previewSetsFactory.GetPreviewSets(null).DefaultApplicationPreview = previewSet.Id;
            return previewSetsFactory;
        }

        private static IApplicationPreviewType CreateApplicationPreview(IPreviewSetsFactory previewSetsFactory)
        {
            var applicationPreview = previewSetsFactory.CreatePreviewType<IApplicationPreviewType>();
            // CreatePreviewType may give null; the null is then returned and assigned as Source or
            // Target with no ids set.
            if (applicationPreview != null)
            {
                applicationPreview.TargetGeneratorId = new GeneratorId("ExternalPreview");
                applicationPreview.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
            }
            return applicationPreview;
        }

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        /// <summary>
        /// Only the name "PreviewApplication_ExternalPreview" gets an external preview application,
        /// and its ApplicationPath is empty; any other name gives null.
        /// </summary>
        public IAbstractPreviewApplication BuildPreviewApplication(string name) =>
            name == "PreviewApplication_ExternalPreview" ? new GenericExteralPreviewApplication { ApplicationPath = "" } : null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // All three settings classes write their defaults under the same configuration id, so
            // a new configuration starts with parser, writer and embedded content defaults
            // together.
            new ParserSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            new WriterSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            new EmbeddedContentSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public List<IPreviewTransformationComponent> GetPreviewTransformationComponents() =>
            new List<IPreviewTransformationComponent> { new HtmlPreviewTransformationComponent() };

        public IReadOnlyList<string> GetFileTypePreviewComponentIds() => new[] { JsonFileTypePreviewComponent.Id };

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // Only the one id that GetFileTypePreviewComponentIds lists is known here.
            if (fileTypePreviewComponentId == JsonFileTypePreviewComponent.Id)
            {
                return new JsonFileTypePreviewComponent();
            }

            // Unlike the other builders, an unknown id throws instead of returning null.
            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }
    }
}
