/*
 * Registers the bilingual workbench file type with the framework and builds its components on
 * request. These are the file information for .docx files, a sniffer that looks for segments, an
 * extractor around a new parser, a generator around a new writer, the default settings and a
 * settings converter. The framework's file type manager must be set in FileTypeManager before any
 * builder that uses it is called. Builders that return null build no component of that kind.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench
{
    /// <summary>
    /// The bilingual workbench file type: Word documents with the workbench's segments, read by
    /// <see cref="BilingualWorkbenchParser"/> and written again by <see cref="BilingualWorkbenchWriter"/>.
    /// </summary>
    [FileTypeComponentBuilder(Id = "BilingualWorkbench_FilterComponentBuilderExtension_Id",
        Name = "BilingualWorkbench_FilterComponentBuilderExtension_Name",
        Description = "BilingualWorkbench_FilterComponentBuilderExtension_Description")]
    public class BilingualWorkbenchComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder
    {
        /// <summary>
        /// Written into each file type information as its definition id.
        /// </summary>
        public const string FileTypeDefinitionId = "Bilingual Workbench 1.0.0.0";

        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // Starts from the manager's own information object, then fills in this file type's
            // names, description, framework version and icon.
            var info = FileTypeManager.BuildFileTypeInformation();
            info.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            info.FileTypeName = new LocalizableString(PluginResources.FileTypeName);
            info.FileTypeDocumentName = new LocalizableString(PluginResources.FileTypeNameSingular);
            info.FileTypeDocumentsName = new LocalizableString(PluginResources.FileTypeNamePlural);
            info.Description = new LocalizableString(PluginResources.FileTypeDescription);
            info.FileTypeFrameworkVersion = new Version(2, 0, 0, 0);
            // Only .docx files are offered in file dialogs, and docx is the default extension.
            info.FileDialogWildcardExpression = "*.docx";
            info.DefaultFileExtension = "docx";
            info.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.BilingualWorkbench/Garletor.FileTypeSupport.Filters.BilingualWorkbench.FilterDefinition.ico");
            return info;
        }

        public INativeFileSniffer BuildFileSniffer(string name) => new BilingualWorkbenchSniffer();

        /// <summary>
        /// Each call gets a new parser, so parser state such as the open document and the segment
        /// counter is not shared between extractors.
        /// </summary>
        public IFileExtractor BuildFileExtractor(string name) => FileTypeManager.BuildFileExtractor(new BilingualWorkbenchParser(), this);

        /// <summary>
        /// Likewise a new writer per generator, so the paragraph units it collects belong to one
        /// file.
        /// </summary>
        public IFileGenerator BuildFileGenerator(string name) => FileTypeManager.BuildFileGenerator(new BilingualWorkbenchWriter());

        public IAbstractGenerator BuildAbstractGenerator(string name) => null;

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IQuickTagsFactory BuildQuickTagsFactory(string name) => FileTypeManager.BuildQuickTagsFactory();

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Writes the defaults of a new settings object (footnotes and endnotes read) into the
            // bundle under the given configuration.
            new BilingualWordSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // Conversion is done by the framework's generic converter, with BilingualWordSettings
            // as the settings type.
            return new GenericFileTypeSettingsConverter(SettingsFormatConverter.ConvertSettings<BilingualWordSettings>);
        }
    }
}
