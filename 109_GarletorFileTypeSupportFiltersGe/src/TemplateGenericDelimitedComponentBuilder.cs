/*
 * Defines the hidden template registration for a delimited-text filter: its file type information,
 * default settings and settings converter. BuildFileTypeInformation takes an information object
 * from the framework manager and fills it with a fixed definition id, localized names, a .txt/.csv
 * wildcard, an icon and two settings page ids. PopulateDefaultSettingsBundle writes the defaults
 * of the general and quick insert settings into one bundle under the given configuration id. The
 * converter pairs format conversions for those same two settings types.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Resources;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    [FileTypeComponentBuilder(Id = "TemplateGenericDelimited_FilterComponentBuilderExtension_Id",
        Name = "TemplateGenericDelimited_FilterComponentBuilderExtension_Name",
        Description = "TemplateGenericDelimited_FilterComponentBuilderExtension_Description",
        IsTemplate = true
        )]
    public sealed class TemplateGenericDelimitedComponentBuilder : GenericDelimitedComponentBuilder
    {
        #region IFileTypeComponentBuilder Implementation
        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // The information object comes from the framework manager rather than being
            // constructed here, and each property below is then set on it.
            IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();

            // The definition id is a fixed string; the name parameter plays no part in it.
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("Delimited Text v 2.0.0.0");
            fileTypeInformation.FileTypeName = new LocalizableString(StringResources.BilingualFileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.BilingualFileTypeNameSingular);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.BilingualFileTypeNamePlural);
            fileTypeInformation.Description = new LocalizableString(StringResources.BilingualFileTypeDescription_Template);
            fileTypeInformation.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
            // Semicolon-separated patterns let the file dialog match both .txt and .csv files.
            fileTypeInformation.FileDialogWildcardExpression = "*.txt;*.csv";
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.GenericDelimited" +
                "/Garletor.FileTypeSupport.Filters.GenericDelimited.Resources.FilterDefinition.ico");
            fileTypeInformation.WinFormSettingsPageIds = new[]
                                                             {
                                                                "GenericDelimited_GeneralSettings",
                                                                "QuickInserts_Settings"
                                                             };
            // Hidden is set to true, in line with IsTemplate = true on the class attribute.
            fileTypeInformation.Hidden = true;

            return fileTypeInformation;
        }

        public override void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Both settings objects save their defaults into the same bundle under the same
            // configuration id, so the two groups sit side by side for that configuration.
            var generalSettings = new GeneralSettings();
            generalSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            var quickInsertsSettings = new QuickInsertsSettings();
            quickInsertsSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public override IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // Each converter is the generic ConvertSettings passed as a method group, one per
            // settings type, matching the two types whose defaults are saved above.
            return new GenericFileTypeSettingsConverter(SettingsFormatConverter.ConvertSettings<GeneralSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>);
        }
        #endregion // IFileTypeComponentBuilder Implementation
    }
}
