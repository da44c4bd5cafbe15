/*
 * Describes the comma-delimited file type to the framework. It supplies the identity, names, icon,
 * file pattern and settings pages, a comma-specific sniffer, the default settings and their
 * converter. The parser, writer and previews come unchanged from GenericDelimitedComponentBuilder.
 * The default settings written here start with the comma delimiter, because CommaDelimitedSettings
 * overrides DefaultDelimiterType.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Resources;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    /// <summary>
    /// The built-in comma-delimited file type: its sniffer, settings and settings page.
    /// </summary>
    [FileTypeComponentBuilder(Id = "CommaDelimited_FilterComponentBuilderExtension_Id",
        Name = "CommaDelimited_FilterComponentBuilderExtension_Name",
        Description = "CommaDelimited_FilterComponentBuilderExtension_Description")]
    public sealed class CommaDelimitedComponentBuilder : GenericDelimitedComponentBuilder
    {
        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // FileTypeManager is set on the base class from outside, so it must be assigned before
            // this is called, or the call fails on null.
            IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            // A fixed identifier for this definition; the localizable strings below are only what
            // the user sees.
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("CSV v 1.0.0.0");
            fileTypeInformation.FileTypeName = new LocalizableString(StringResources.CommaDelimitedFileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.CommaDelimitedFileTypeNameSingular);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.CommaDelimitedFileTypeNamePlural);
            fileTypeInformation.Description = new LocalizableString(StringResources.CommaDelimitedFileTypeDescription);
            fileTypeInformation.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
            // The dialog pattern carries the "*." prefix, while the default extension below has no
            // dot.
            fileTypeInformation.FileDialogWildcardExpression = "*.csv";
            fileTypeInformation.DefaultFileExtension = "csv";
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.GenericDelimited" +
                "/Garletor.FileTypeSupport.Filters.GenericDelimited.Resources.FilterDefinition.ico");
            // The two pages match the two settings objects that PopulateDefaultSettingsBundle
            // saves: the delimited general settings and quick inserts.
            fileTypeInformation.WinFormSettingsPageIds = new[] { "CommaDelimited_GeneralSettings", "QuickInserts_Settings" };
            return fileTypeInformation;
        }

        /// <summary>
        /// Replaces the base sniffer, which would pair Sniffer with a plain GeneralSettings.
        /// </summary>
        public override INativeFileSniffer BuildFileSniffer(string name)
        {
            return new CommaDelimitedSniffer(new FileService());
        }

        public override void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Both objects are new, and their constructors reset them to defaults, so the comma
            // delimiter and columns 1, 2 and 3 go into the configuration's group.
            new CommaDelimitedSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            new QuickInsertsSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public override IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // One conversion for each settings class, the same two that are saved as defaults.
            return new GenericFileTypeSettingsConverter(SettingsFormatConverter.ConvertSettings<CommaDelimitedSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>);
        }
    }
}
