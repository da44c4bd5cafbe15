/*
 * Registers the ICML file type with the framework. The injected FileTypeManager builds the type's
 * information, an extractor around a new IcmlParser and a generator around a new IcmlWriter, while
 * IcmlSniffer decides for each file whether the type applies. FileTypeManager must be set before
 * the builders that use it are called, since they dereference it without a check. Components the
 * type does not offer (abstract generator, preview sets, previews, verifiers, additional
 * generators, bilingual generator) come back as null. Default settings are those of a fresh
 * CommonSettings, saved under the configuration id.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Icml.Parser;
using Garletor.FileTypeSupport.Filters.Icml.Resources;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;
using Garletor.FileTypeSupport.Filters.Icml.Writer;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Icml
{
    /// <summary>
    /// The ICML file type: InCopy interchange documents (<see cref="IcmlSniffer"/>), read by <see cref="IcmlParser"/>
    /// and written again by <see cref="IcmlWriter"/>; its settings (<see cref="CommonSettings"/>) are edited on the
    /// common settings page.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Icml_FilterComponentBuilderExtension_Id",
        Name = "Icml_FilterComponentBuilderExtension_Name",
        Description = "Icml_FilterComponentBuilderExtension_Description")]
    public class IcmlFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider
    {
        /// <summary>
        /// Stored as the definition id of the information built in BuildFileTypeInformation.
        /// </summary>
        public const string FileTypeDefinitionId = "ICML Filter 1.0.0.0";

        /// <summary>
        /// Set from outside; BuildFileTypeInformation, BuildFileExtractor, BuildFileGenerator and
        /// BuildQuickTagsFactory throw a null reference if it is unset.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var info = FileTypeManager.BuildFileTypeInformation();
            info.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            info.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            info.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeDocumentName);
            info.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeDocumentsName);
            info.Description = new LocalizableString(StringResources.DocumentDescription);
            info.FileTypeFrameworkVersion = new Version(2, 0, 0, 0);
            // The dialog filter carries the wildcard, while the default extension is given without
            // its dot.
            info.FileDialogWildcardExpression = "*.icml";
            info.DefaultFileExtension = "icml";
            // The one WinForm settings page the type offers; the id must match the page that edits
            // CommonSettings.
            info.WinFormSettingsPageIds = new[] { "Icml_CommonSettings" };
            return info;
        }

        public INativeFileSniffer BuildFileSniffer(string name) => new IcmlSniffer();

        public IFileExtractor BuildFileExtractor(string name)
        {
            // The parser is wrapped twice, first as a native extractor, then as a file extractor,
            // and this builder is passed along with it.
            return FileTypeManager.BuildFileExtractor(FileTypeManager.BuildNativeExtractor(new IcmlParser()), this);
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            // The writer is wrapped the same way, but the file generator gets no builder.
            return FileTypeManager.BuildFileGenerator(FileTypeManager.BuildNativeGenerator(new IcmlWriter()));
        }

        public IAbstractGenerator BuildAbstractGenerator(string name) => null;

        public IQuickTagsFactory BuildQuickTagsFactory(string name) => FileTypeManager.BuildQuickTagsFactory();

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settings = new CommonSettings();
            // Writes the default values of all nine settings into the bundle under the given
            // configuration id.
            settings.ResetToDefaults();
            settings.SaveToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }
    }
}
