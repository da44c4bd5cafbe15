/*
 * Supplies the bilingual Excel file type's components to the framework: its description, sniffer,
 * extractor, generator, default settings and settings converter. The preview, additional-generator
 * and bilingual-generator components are returned as null. Sniffer, parser and writer are resolved
 * from a container that BootRegistry.Configure sets up on each call. FileTypeManager must be set
 * before the Build methods that use it are called, since they dereference it.
 */
using System;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Bootstrap;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Emoji;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Resources;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Settings;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Writer.Emoji;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.EmbeddedContent;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel
{
    /// <summary>
    /// The bilingual Excel file type: workbooks (.xlsx) with the source text in one column and its translation in
    /// another. Its sniffer takes any readable workbook with cells, as the Excel file type's does: the order of the
    /// file types decides which of the two a workbook goes to. Each extractor and generator gets a container of its
    /// own (see <see cref="BootRegistry"/>).
    /// </summary>
    [FileTypeComponentBuilder(Id = "BilingualExcel_FilterComponentBuilderExtension_Id",
        Name = "BilingualExcel_FilterComponentBuilderExtension_Name",
        Description = "BilingualExcel_FilterComponentBuilderExtension_Description")]
    public class BilingualExcelComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware,
        IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder
    {
        /// <summary>
        /// Becomes the FileTypeDefinitionId of the information built below.
        /// </summary>
        public const string FileTypeDefinitionId = "Bilingual Excel v 1.0.0.0";

        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        /// <summary>
        /// The name argument is not used; every call builds the same description.
        /// </summary>
        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var information = FileTypeManager.BuildFileTypeInformation();
            information.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            information.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            information.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeNameSingular);
            information.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeNamePlural);
            information.Description = new LocalizableString(StringResources.FileTypeDescription);
            // Only .xlsx is offered in file dialogs, and it is the default extension.
            information.FileDialogWildcardExpression = "*.xlsx";
            information.DefaultFileExtension = "xlsx";
            information.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.BilingualExcel/Garletor.FileTypeSupport.Filters.BilingualExcel.FilterDefinition.ico");
            information.WinFormSettingsPageIds = new[] { "BilingualExcel_GeneralSettings" };
            return information;
        }

        public INativeFileSniffer BuildFileSniffer(string name)
        {
            // The sniffer also gets a freshly configured container of its own.
            return BootRegistry.Configure().Resolve<INativeFileSniffer>();
        }

        public IFileExtractor BuildFileExtractor(string name)
        {
            // The parser comes from a new container, so single-instance registrations it resolves
            // belong to this extractor alone and carry no state from another file.
            var extractor = FileTypeManager.BuildFileExtractor(BootRegistry.Configure().Resolve<IBilingualParser>(), this);
            // Tags in the text the embedded content rules match become placeholders, then emoji become theirs; the
            // generator turns the emoji back first.
            extractor.AddBilingualProcessor(new RegexEmbeddedBilingualProcessor(new BilingualExcelEmbeddedContentRegexSettings()));
            extractor.AddBilingualProcessor(new BilingualExcelEmojiParserProcessor());
            return extractor;
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            // Resolved from yet another container, so the writer shares no context with any
            // extractor or earlier generator.
            var generator = FileTypeManager.BuildFileGenerator(BootRegistry.Configure().Resolve<IBilingualWriter>());
            generator.AddBilingualProcessor(new BilingualExcelEmojiWriterProcessor());
            generator.AddBilingualProcessor(new RegexEmbeddedBilingualGenerator());
            return generator;
        }

        /// <summary>
        /// The abstract generator is a full file generator, with its own container and processors.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name) => BuildFileGenerator(name);

        public IQuickTagsFactory BuildQuickTagsFactory(string name) => FileTypeManager.BuildQuickTagsFactory();

        public IVerifierCollection BuildVerifierCollection(string name) => FileTypeManager.BuildVerifierCollection();

        /// <summary>
        /// This and the following builders provide no component and return null.
        /// </summary>
        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Defaults for both settings groups are written under the given configuration id.
            new CommonSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            new BilingualExcelEmbeddedContentRegexSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // Converts the same two settings classes whose defaults PopulateDefaultSettingsBundle
            // writes.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<CommonSettings>,
                SettingsFormatConverter.ConvertSettings<BilingualExcelEmbeddedContentRegexSettings>);
        }
    }
}
