/*
 * Registers the tab-delimited file type with the file type framework. It describes the type: a
 * fixed identifier, localized names and description, the *.txt extension, an icon and two settings
 * pages. It also supplies a sniffer, writes default settings and builds a settings converter. The
 * two settings pages, the two default writers and the two converters all cover the same pair of
 * settings kinds: tab-delimited general settings and quick inserts.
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
    /// The built-in tab-delimited file type: its sniffer, settings and settings page.
    /// </summary>
    [FileTypeComponentBuilder(Id = "TabDelimited_FilterComponentBuilderExtension_Id",
        Name = "TabDelimited_FilterComponentBuilderExtension_Name",
        Description = "TabDelimited_FilterComponentBuilderExtension_Description")]
    public sealed class TabDelimitedComponentBuilder : GenericDelimitedComponentBuilder
    {
        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            // A fixed identifier for this file type definition, kept apart from the localized
            // display names set below.
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("Tab Delimited v 1.0.0.0");
            fileTypeInformation.FileTypeName = new LocalizableString(StringResources.TabDelimitedFileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.TabDelimitedFileTypeNameSingular);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.TabDelimitedFileTypeNamePlural);
            fileTypeInformation.Description = new LocalizableString(StringResources.TabDelimitedFileTypeDescription);
            fileTypeInformation.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
            fileTypeInformation.FileDialogWildcardExpression = "*.txt";
            fileTypeInformation.DefaultFileExtension = "txt";
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.GenericDelimited" +
                "/Garletor.FileTypeSupport.Filters.GenericDelimited.Resources.FilterDefinition.ico");
            // The two pages match the two settings kinds whose defaults
            // PopulateDefaultSettingsBundle writes and whose conversions
            // BuildFileTypeSettingsConverter supplies.
            fileTypeInformation.WinFormSettingsPageIds = new[] { "TabDelimited_GeneralSettings", "QuickInserts_Settings" };
            return fileTypeInformation;
        }

        public override INativeFileSniffer BuildFileSniffer(string name)
        {
            // Each call builds a new sniffer with its own new file service.
            return new TabDelimitedSniffer(new FileService());
        }

        public override void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // TabDelimitedSettings differs from GeneralSettings only in its default delimiter
            // type, Tab, so the defaults saved here under fileTypeConfigurationId use a tab
            // delimiter.
            new TabDelimitedSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            new QuickInsertsSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public override IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // One conversion for each settings kind, the same two kinds whose defaults are written
            // above.
            return new GenericFileTypeSettingsConverter(SettingsFormatConverter.ConvertSettings<TabDelimitedSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>);
        }
    }
}
