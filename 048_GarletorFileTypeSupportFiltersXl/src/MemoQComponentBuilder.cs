/*
 * Supplies the framework with the MemoQ filter's parts: file type identity, parser-based
 * extractor, writer-based generator, sniffer, quick tags, default settings and settings
 * converters. The extractor, generator and sniffer builders each invoke ContainerFactory, so each
 * built component gets the container from its own call. FileTypeManager must be assigned before
 * any builder that uses it is called, otherwise those calls throw. The same three settings types,
 * whitespace, MemoQ segment status and quick inserts, appear in the default settings, the
 * converter and the WinForms settings pages.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Configuration;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common.Configuration;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Resources;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Settings;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ
{
    [FileTypeComponentBuilder(Id = "MemoQ_FilterComponentBuilderExtension_Id",
        Name = "MemoQ_FilterComponentBuilderExtension_Name", Description = "MemoQ_FilterComponentBuilderExtension_Description")]
    public class MemoQComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder
    {
        /// <summary>
        /// Invoked once per build call, so a component's parser or writer and its message bus
        /// configuration share one container, while separate build calls each get their own.
        /// </summary>
        internal Func<Container> ContainerFactory { get; set; } = () => new MemoQRegistry().Configure();

        #region IFileTypeComponentBuilder Members

        /// <summary>
        /// No abstract, additional or bilingual generators and no preview application or control
        /// are offered; these builders return null.
        /// </summary>
        public virtual IAbstractGenerator BuildAbstractGenerator(string name)
        {
            return null;
        }

        public virtual IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            return null;
        }

        public virtual IBilingualDocumentGenerator BuildBilingualGenerator(string name)
        {
            return null;
        }

        public virtual IFileExtractor BuildFileExtractor(string name)
        {
            var container = ContainerFactory.Invoke();
            // The parser and its message bus configuration receive the same container instance.
            // This wires them to one set of registrations.
            var fileExtractor = FileTypeManager.BuildFileExtractor(new MemoQParser(container, new MemoQParserMessageBusConfiguration(container)), this);
            // Bilingual processors are attached to the built extractor: segment renumbering first,
            // then emoji parsing.
            fileExtractor.AddBilingualProcessor(new SegmentRenumberingTrigger());
            fileExtractor.AddBilingualProcessor(new EmojiParserProcessor());

            return fileExtractor;
        }

        public virtual IFileGenerator BuildFileGenerator(string name)
        {
            var container = ContainerFactory.Invoke();
            var config = new MemoQWriterMessageBusConfiguration(container);
            var reWriter = new MemoQWriter(container, config);
            var fileGenerator = FileTypeManager.BuildFileGenerator(reWriter);
            // The generator side adds only the emoji writer processor, mirroring the emoji parser
            // added on extraction.
            fileGenerator.AddBilingualProcessor(new EmojiWriterProcessor());

            return fileGenerator;
        }

        public virtual INativeFileSniffer BuildFileSniffer(string name)
        {
            var container = ContainerFactory.Invoke();

            // The sniffer gets a new FileService directly, but its output adapter is resolved from
            // the container, so it can look inside .mqxlz archives.
            return new Sniffer(new FileService(), container.Resolve<Xliff.Common.IOutputAdapter>());
        }

        public virtual IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("MemoQ v 1.0.0.0");
            fileTypeInformation.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeNameSingular);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeNamePlural);
            // Covers both plain XLIFF extensions and the zipped .mqxlz variant; new files default
            // to .mqxliff.
            fileTypeInformation.FileDialogWildcardExpression = "*.mqxlf;*.mqxliff;*.mqxlz";
            fileTypeInformation.DefaultFileExtension = "mqxliff";
            fileTypeInformation.Description = new LocalizableString(StringResources.FilterDescription);
            fileTypeInformation.FileTypeFrameworkVersion = new Version("1.0.0.0");
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Xliff.MemoQ/Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Resources.FilterDefinition.ico");
            // The Silverlight and WinForms page lists differ in their ids. Only the WinForms list
            // includes the quick inserts page.
            fileTypeInformation.SilverlightSettingsPageIds = new string[]
            {
                "WhitespaceSettings",
                "MemoQSegmentStatusSettings"
            };
            fileTypeInformation.WinFormSettingsPageIds = new string[]
            {
                "Xliff_WhitespaceSettings",
                "MemoQ_SegmentStatusSettings",
                "QuickInserts_Settings"
            };

            return fileTypeInformation;
        }

        public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            return null;
        }

        public virtual IAbstractPreviewControl BuildPreviewControl(string name)
        {
            return null;
        }

        public virtual IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            return FileTypeManager.BuildPreviewSetsFactory();
        }

        public virtual IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            var quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();
            // The standard quick tags are set on the collection returned for a null argument
            // before the factory is handed back.
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(QuickTagsBuilder.BuildStandardQuickTags());

            return quickTagsFactory;
        }

        public virtual IVerifierCollection BuildVerifierCollection(string name)
        {
            return FileTypeManager.BuildVerifierCollection();
        }

        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        #endregion

        #region IDefaultFileTypeSettingsProvider implementation

        /// <summary>
        /// Populate an ISettingsBundle with default settings provided by this plug-in
        /// </summary>
        /// <param name="settingsBundle">Settings bundle to fill with default settings</param>
        /// <param name="fileTypeConfigurationId">Specifies for which file configuration the settings are required</param>
        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Each settings object writes its own defaults into the bundle under the given
            // configuration id. This keeps the stored defaults aligned with the three types the
            // converter handles.
            FileTypeSettingsBase[] settings = {
                new WhitespaceSettings(),
                new MemoQSegmentStatusSettings(),
                new QuickInsertsSettings()
            };

            foreach (var setting in settings)
            {
                setting.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        #endregion

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // One conversion delegate per settings type, matching the defaults populated above.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<WhitespaceSettings>,
                SettingsFormatConverter.ConvertSettings<MemoQSegmentStatusSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>
            );
        }
    }
}
