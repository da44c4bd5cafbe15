/*
 * Builds the components the framework asks for, mostly through FileTypeManager, which must be set
 * before any builder method that uses it. The sniffer, extractor, file generator and preview
 * writers each get a new container from ContainerFactory, so they share no resolved state. The
 * parser and the writer are each paired with a message bus configuration built on that same
 * container, and both get an emoji processor. The four settings classes appear in two places, the
 * defaults and the converter, so a new settings class has to be added to both.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Filters.Xliff.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Preview;
using Garletor.FileTypeSupport.Filters.Xliff.Preview.Annotation;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff
{
    /// <summary>
    /// The XLIFF 1.1 and 1.2 file type: its information, sniffer, parser, writer, default settings
    /// and preview. Each component gets a container of its own. The attribute values are keys of the
    /// plug-in resources.
    /// </summary>
    [FileTypeComponentBuilder(
        Id = "Xliff_FilterComponentBuilderExtension_Id",
        Name = "Xliff_FilterComponentBuilderExtension_Name",
        Description = "Xliff_FilterComponentBuilderExtension_Description")]
    public class XliffComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
    {
        /// <summary>
        /// Each call builds and configures a new container; replacing the delegate changes where
        /// every component's container comes from.
        /// </summary>
        internal Func<Container> ContainerFactory { get; set; } = () => new BootRegistry().Configure();

        /// <summary>
        /// Dereferenced without a null check by the information, extractor, generator, preview-set,
        /// quick-tag and verifier builders.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(XliffConstants.FileTypeDefinitionId);
            fileTypeInformation.FileTypeName = new LocalizableString(StringResources.XLIFF_FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeNameSingular);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeNamePlural);
            fileTypeInformation.Description = new LocalizableString(StringResources.XliffFilterDescription);
            // Semicolon-separated patterns, so both extensions appear in the file dialog.
            fileTypeInformation.FileDialogWildcardExpression = "*.xlf;*.xliff";
            fileTypeInformation.DefaultFileExtension = "xlf";
            fileTypeInformation.FileTypeFrameworkVersion = new Version("2.0.0.0");
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Xliff/Garletor.FileTypeSupport.Filters.Xliff.Resources.FilterDefinition.ico");
            return fileTypeInformation;
        }

        public INativeFileSniffer BuildFileSniffer(string name)
        {
            var container = ContainerFactory();
            // The sniffer resolves its file service and output adapter from a container of its
            // own.
            return new Sniffer(container.Resolve<IFileService>(), container.Resolve<IOutputAdapter>());
        }

        public IFileExtractor BuildFileExtractor(string name)
        {
            var container = ContainerFactory();
            // The parser and its message bus configuration share one container; the builder itself
            // is passed in as the component builder.
            var fileExtractor = FileTypeManager.BuildFileExtractor(new Parser(container, new XliffParserMessageBusConfiguration(container)), this);
            fileExtractor.AddBilingualProcessor(new EmojiParserProcessor());
            return fileExtractor;
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            var container = ContainerFactory();
            // The Writer and its message bus configuration share one container, so the consumers
            // that the configuration sets up and the Writer work from the same registrations.
            var fileGenerator = FileTypeManager.BuildFileGenerator(new Writer(container, new XliffWriterMessageBusConfiguration(container)));
            fileGenerator.AddBilingualProcessor(new EmojiWriterProcessor());
            return fileGenerator;
        }

        /// <summary>
        /// The internal preview shows the document with its alternative translations; the Bcm
        /// variant is the same without the segment annotations.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name)
        {
            // Any name other than the two cases leaves this null, and null is returned.
            IFileGenerator generator = null;
            switch (name)
            {
                case "Generator_InternalPreview":
                    generator = FileTypeManager.BuildFileGenerator(new PreviewWriter(ContainerFactory()));
                    // Only the internal preview gets segment annotations; the Bcm case below does
                    // not.
                    generator.AddBilingualProcessor(new BilingualSegmentAnnotator());
                    break;
                case "Generator_BcmPreview":
                    generator = FileTypeManager.BuildFileGenerator(new PreviewWriter(ContainerFactory()));
                    break;
            }

            // The null-conditional call skips unknown names instead of throwing.
            generator?.AddBilingualProcessor(new EmojiWriterProcessor());
            return generator;
        }

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            // This builder supplies no additional generators, bilingual generator or preview
            // application.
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
            // Any other name gets null.
            return name == "PreviewControl_InternalPreview" ? new WebView2InternalPreviewController() : null;
        }

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            var factory = FileTypeManager.BuildPreviewSetsFactory();
            var previewSet = factory.CreatePreviewSet();
            previewSet.Id = new PreviewSetId("InternalPreview");
            previewSet.Name = new LocalizableString(StringResources.InternalStaticPreview_Name);
            // If the factory does not return a control preview type, the set is still added, but
            // without a source or target.
            if (factory.CreatePreviewType<IControlPreviewType>() is IControlPreviewType preview)
            {
                preview.TargetGeneratorId = new GeneratorId("InternalPreview");
                preview.SingleFilePreviewControlId = new PreviewControlId("InternalPreview");
                // The same preview object serves as both the source view and the target view.
                previewSet.Source = preview;
                previewSet.Target = preview;
            }

            factory.GetPreviewSets(null).Add(previewSet);
            return factory;
        }

        public IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            var factory = FileTypeManager.BuildQuickTagsFactory();
            // BuildStandardQuickTags returns a new list on each call, so factories never share
            // one.
            factory.GetQuickTags(null).SetStandardQuickTags(QuickTagsBuilder.BuildStandardQuickTags());
            return factory;
        }

        public IVerifierCollection BuildVerifierCollection(string name)
        {
            // Returns the manager's collection with no verifiers added here.
            return FileTypeManager.BuildVerifierCollection();
        }

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The constructor of each of these objects resets it to its defaults, so what is saved
            // is the default values.
            FileTypeSettingsBase[] settings =
            {
                new GeneralSettings(),
                new SegmentStatusSettings(),
                new WhitespaceSettings(),
                new SchemaValidationSettings()
            };
            foreach (var setting in settings)
            {
                setting.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // The converter must cover the same four settings classes that are listed in
            // PopulateDefaultSettingsBundle.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<GeneralSettings>,
                SettingsFormatConverter.ConvertSettings<SegmentStatusSettings>,
                SettingsFormatConverter.ConvertSettings<WhitespaceSettings>,
                SettingsFormatConverter.ConvertSettings<SchemaValidationSettings>);
        }

        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // Exactly one preview component id is offered.
            return new[] { XliffFileTypePreviewComponent.Id };
        }

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            if (fileTypePreviewComponentId == XliffFileTypePreviewComponent.Id)
            {
                return new XliffFileTypePreviewComponent();
            }

            // Any id other than the one above is rejected with this exception.
            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }
    }
}
