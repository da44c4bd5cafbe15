/*
 * Builds the components the file type framework asks for when handling YAML files, mostly keyed by
 * a name argument. Several Build methods rely on FileTypeManager to create a framework object,
 * which this class then configures. Extraction and generation each wrap a new parser or writer and
 * attach bilingual processors. Preview sets refer to generators, controls and an application by id
 * strings, and the matching Build methods create those objects by name. Methods with nothing to
 * supply return null.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Yaml.Preview;
using Garletor.FileTypeSupport.Filters.Yaml.Preview.Annotation;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Yaml.Resources;

namespace Garletor.FileTypeSupport.Filters.Yaml
{
    [FileTypeComponentBuilder(Id = "Yaml_FilterComponentBuilder_Id", Name = "Yaml_FilterComponentBuilderExtension_Name", Description = "Yaml_FilterComponentBuilderExtension_Description")]
    internal class YamlComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IPreviewTransformationComponentsAware, IFileTypePreviewComponentsAware
    {
        public IFileTypeDefinition FileTypeDefinition { get; set; }

        /// <summary>
        /// Must be set before BuildFileTypeInformation, BuildFileExtractor, BuildFileGenerator or
        /// BuildPreviewSetsFactory is called, since each of these dereferences it to create the
        /// object it configures.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        /// <summary>
        /// The name argument is ignored: every call builds the same YAML description, using the id
        /// from PluginResources and localized texts from StringResources.
        /// </summary>
        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(PluginResources.FileTypeDefinitionId);
            fileTypeInformation.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeDocumentName);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeDocumentsName);
            fileTypeInformation.Description = new LocalizableString(StringResources.FileTypeDescription);
            // Both .yaml and .yml are offered in file dialogs, while new files get the yaml
            // extension, written without a dot.
            fileTypeInformation.FileDialogWildcardExpression = "*.yaml;*.yml";
            fileTypeInformation.DefaultFileExtension = "yaml";
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Yaml/Garletor.FileTypeSupport.Filters.Yaml.Resources.yaml.ico");
            fileTypeInformation.WinFormSettingsPageIds = new[] { "YamlParserSettings", "YamlEmbedddedContentSettings" };
            return fileTypeInformation;
        }

        /// <summary>
        /// Default implementation, returns null
        /// </summary>
        public IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            return null;
        }

        public INativeFileSniffer BuildFileSniffer(string name)
        {
            // A new sniffer is returned on each call, whatever the name.
            return new YamlSniffer();
        }

        public IFileExtractor BuildFileExtractor(string name)
        {
            // Each call wraps a fresh YamlParser in a framework extractor, passing this builder
            // along with it, and RegexEmbeddedBilingualProcessor is the only bilingual processor
            // added.
            var parser = new YamlParser();
            var fileExtractor = FileTypeManager.BuildFileExtractor(parser, this);
            fileExtractor.AddBilingualProcessor(new RegexEmbeddedBilingualProcessor());
            return fileExtractor;
        }

        /// <summary>
        /// Virtual, and BuildAbstractGenerator also goes through this method, so an override in a
        /// derived builder changes both.
        /// </summary>
        public virtual IFileGenerator BuildFileGenerator(string name)
        {
            var writer = new YamlWriter();
            var fileGenerator = FileTypeManager.BuildFileGenerator(writer);
            // These two processors go on every generator, in this order.
            // YamlBilingualSegmentAnnotator is added third, and only when the name is exactly
            // "Generator_InternalPreview", so every other generator runs without it.
            fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            fileGenerator.AddBilingualProcessor(new RegexEmbeddedBilingualGenerator());
            if (name == "Generator_InternalPreview")
            {
                fileGenerator.AddBilingualProcessor(new YamlBilingualSegmentAnnotator());
            }
            return fileGenerator;
        }

        /// <summary>
        /// Default implementation, returns null
        /// </summary>
        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            return null;
        }

        public IAbstractGenerator BuildAbstractGenerator(string name)
        {
            // Delegates with the same name, so the abstract generator for
            // "Generator_InternalPreview" also carries the segment annotator.
            return BuildFileGenerator(name);
        }

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            // Both sets are added to the collection returned by GetPreviewSets(null). Their ids
            // are then recorded on that collection as defaults: the internal set for control
            // previews and the external set for application previews.
            var previewSetsFactory = FileTypeManager.BuildPreviewSetsFactory();
            var internalPreviewSet = CreateInternalNavigablePreviewSet(previewSetsFactory);
            previewSetsFactory.GetPreviewSets(null).Add(internalPreviewSet);

            var externalPreviewSet = CreateExternalPreviewSet(previewSetsFactory);
            previewSetsFactory.GetPreviewSets(null).Add(externalPreviewSet);

            previewSetsFactory.GetPreviewSets(null).DefaultControlPreview = internalPreviewSet.Id;
            previewSetsFactory.GetPreviewSets(null).DefaultApplicationPreview = externalPreviewSet.Id;

            return previewSetsFactory;
        }

        /// <summary>
        /// Source and Target each get their own preview type object, both showing
        /// "InternalPreviewControl", while SideBySide uses "SideBySidePreviewControl". Any of the
        /// three is null if the factory returns none.
        /// </summary>
        private IPreviewSet CreateInternalNavigablePreviewSet(IPreviewSetsFactory previewSetsFactory)
        {
            var previewSet = previewSetsFactory.CreatePreviewSet();
            previewSet.Id = new PreviewSetId("InternalPreview");
            previewSet.Name = new LocalizableString(StringResources.InternalPreviewName);
            previewSet.Source = GetControlPreviewType(previewSetsFactory, "InternalPreviewControl");
            previewSet.Target = GetControlPreviewType(previewSetsFactory, "InternalPreviewControl");
            previewSet.SideBySide = GetControlPreviewType(previewSetsFactory, "SideBySidePreviewControl");
            return previewSet;
        }

        /// <summary>
        /// Every control preview type made here targets the "InternalPreview" generator; only the
        /// single-file control id changes with the argument.
        /// </summary>
        private IControlPreviewType GetControlPreviewType(IPreviewSetsFactory previewSetsFactory, String previewControlId)
        {
            // The factory may return null, in which case this method returns null.
            var controlPreview = previewSetsFactory.CreatePreviewType<IControlPreviewType>();
            if (controlPreview != null)
            {
                controlPreview.TargetGeneratorId = new GeneratorId("InternalPreview");
                controlPreview.SingleFilePreviewControlId =
                    new PreviewControlId(previewControlId);
                return controlPreview;
            }
            return null;
        }

        /// <summary>
        /// Source and Target get two separately created application preview types with identical
        /// settings. If the factory returns null for either one, that side is left unassigned,
        /// while Id, Name and Description are always set.
        /// </summary>
        private IPreviewSet CreateExternalPreviewSet(IPreviewSetsFactory previewSetsFactory)
        {
            var previewSet = previewSetsFactory.CreatePreviewSet();
            previewSet.Id = new PreviewSetId("ExternalPreview");
            previewSet.Name = new LocalizableString(StringResources.ExternalPreviewName);
            previewSet.Description = new LocalizableString(StringResources.ExternalPreviewDescription);
            var applicationPreview = previewSetsFactory.CreatePreviewType<IApplicationPreviewType>();
            if (applicationPreview != null)
            {
                applicationPreview.TargetGeneratorId = new GeneratorId("ExternalPreview");
                applicationPreview.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
                previewSet.Source = applicationPreview;
            }
            var applicationPreview1 = previewSetsFactory.CreatePreviewType<IApplicationPreviewType>();
            if (applicationPreview1 != null)
            {
                applicationPreview1.TargetGeneratorId = new GeneratorId("ExternalPreview");
                applicationPreview1.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
                previewSet.Target = applicationPreview1;
            }
            return previewSet;
        }

        public IAbstractPreviewControl BuildPreviewControl(string name)
        {
            // Names are compared exactly. Each recognized name creates a new controller, and any
            // other name yields null.
            if (name == "PreviewControl_InternalPreviewControl")
                return new YamlInternalPreviewController();
            if (name == "PreviewControl_SideBySidePreviewControl")
                return new YamlSideBySidePreviewController();

            return null;
        }

        public IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            // Only this exact name is recognized. The application is built with an empty
            // ApplicationPath.
            if (name == "PreviewApplication_ExternalPreview")
                return new GenericExteralPreviewApplication() { ApplicationPath = "" };

            return null;
        }

        /// <summary>
        /// This builder supplies neither a bilingual document generator nor a verifier collection,
        /// whatever name is passed.
        /// </summary>
        public IBilingualDocumentGenerator BuildBilingualGenerator(string name)
        {
            return null;
        }

        public IVerifierCollection BuildVerifierCollection(string name)
        {
            return null;
        }

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Each of the three settings classes writes its own defaults into the same bundle
            // under the given configuration id. A new settings class needs a line here and a
            // matching delegate in BuildFileTypeSettingsConverter.
            var parserSettings = new ParserSettings();
            parserSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);

            var embeddedContentSettings = new EmbeddedContentSettings();
            embeddedContentSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);

            var regexEmbeddedSettings = new EmbeddedContentRegexSettings();
            regexEmbeddedSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }
        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // One ConvertSettings delegate per settings type, matching the three types whose
            // defaults PopulateDefaultSettingsBundle saves.
            return new GenericFileTypeSettingsConverter(SettingsFormatConverter.ConvertSettings<ParserSettings>,
                                                        SettingsFormatConverter.ConvertSettings<EmbeddedContentSettings>,
                                                        SettingsFormatConverter.ConvertSettings<EmbeddedContentRegexSettings>);
        }

        public List<IPreviewTransformationComponent> GetPreviewTransformationComponents()
        {
            // A new list holding a new component is built on every call.
            return new List<IPreviewTransformationComponent> { new YamlPreviewTransformationComponent() };
        }

        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // This is the only id BuildFileTypePreviewComponent accepts, so the two methods must
            // change together.
            return new[] { "YamlFileTypePreviewComponent" };
        }

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            switch (fileTypePreviewComponentId)
            {
                case "YamlFileTypePreviewComponent":
                    return new YamlFileTypePreviewComponent();

                default:
                    // Any other id, null included, reaches this branch and throws with the
                    // parameter name attached.
                    throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
            }
        }
    }
}
