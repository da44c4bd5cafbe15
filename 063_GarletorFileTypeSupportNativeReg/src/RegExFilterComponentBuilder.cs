/*
 * Registers the regular expression text file type with the framework. It describes the type and
 * hands out its sniffer, an extractor around RegExParser and a generator around RegExWriter, all
 * built through the injected FileTypeManager. The preview, abstract generator and bilingual
 * builders return null, so none of those are offered. Default settings come from both settings
 * classes, and GetString reads the plug-in resources for messages such as those of the sniffer.
 */
using System;
using System.Resources;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    /// <summary>
    /// The regular expression text file type: text files whose paragraphs are separated by blank lines and whose inline
    /// tags the inline rules find, read by <see cref="RegExParser"/> and written by <see cref="RegExWriter"/>, with the
    /// settings pages of its user interface plug-in. The attribute values are keys of the plug-in resources.
    /// </summary>
    [FileTypeComponentBuilder(Id = "RegEx_FilterComponentBuilderExtension_Id",
        Name = "RegEx_FilterComponentBuilderExtension_Name",
        Description = "RegEx_FilterComponentBuilderExtension_Description")]
    public class RegExFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider
    {
        /// <summary>
        /// The id the preview component names this file type by.
        /// </summary>
        public const string FileTypeDefinitionId = "RegEx v 1.0.0.0";

        /// <summary>
        /// The prefix of the resource paths that the localizable names below are read from; each
        /// key is appended to it.
        /// </summary>
        private const string PluginResources = "assembly://Garletor.FileTypeSupport.Native.RegEx_1_1/Garletor.FileTypeSupport.Native.RegEx.PluginResources/";
        /// <summary>
        /// Backs GetString; ResourceManager returns null for a key it does not find.
        /// </summary>
        private static readonly ResourceManager Resources = new ResourceManager("Garletor.FileTypeSupport.Native.RegEx.PluginResources", typeof(RegExFilterComponentBuilder).Assembly);

        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // FileTypeManager is set from outside, and it must be set before any Build method that
            // uses it is called.
            var information = FileTypeManager.BuildFileTypeInformation();
            information.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            information.FileTypeName = new LocalizableString(PluginResources + "FileTypeName");
            information.FileTypeDocumentName = new LocalizableString(PluginResources + "FileTypeDocumentName");
            information.FileTypeDocumentsName = new LocalizableString(PluginResources + "FileTypeDocumentsName");
            information.Description = new LocalizableString(PluginResources + "FileTypeDescription");
            // The version of the file type framework this type declares.
            information.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
            information.FileDialogWildcardExpression = "*.txt";
            information.DefaultFileExtension = "txt";
            // The ids of the two settings pages, the common settings and the inline tags.
            information.WinFormSettingsPageIds = new[] { "Regex_CommonSettings", "Regex_InlineTags" };
            return information;
        }

        public INativeFileSniffer BuildFileSniffer(string name) => new RegExSniffer();

        public IFileExtractor BuildFileExtractor(string name)
        {
            // The parser is wrapped as a native extractor, and the builder itself is passed along
            // with it.
            return FileTypeManager.BuildFileExtractor(FileTypeManager.BuildNativeExtractor(new RegExParser()), this);
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            // The writer is wrapped the same way, as the native generator of the output file.
            return FileTypeManager.BuildFileGenerator(FileTypeManager.BuildNativeGenerator(new RegExWriter()));
        }

        public IQuickTagsFactory BuildQuickTagsFactory(string name) => FileTypeManager.BuildQuickTagsFactory();

        public IVerifierCollection BuildVerifierCollection(string name) => FileTypeManager.BuildVerifierCollection();

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAbstractGenerator BuildAbstractGenerator(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Writes the defaults of both settings classes for a new configuration; for the inline
            // tags this is an empty rule list.
            new CommonSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            new InlineTagsSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        internal static string GetString(string key) => Resources.GetString(key);
    }
}
