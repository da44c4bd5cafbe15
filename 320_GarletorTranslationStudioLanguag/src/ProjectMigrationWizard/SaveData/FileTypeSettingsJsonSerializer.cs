/*
 * Turns each profiled file type configuration of a project into a JSON settings string, keyed by a
 * lowercase file type definition id. For every configuration item with a profile,
 * GenerateJsonFileTypeSettings finds a component builder among the definitions and copies that
 * item's settings group into a fresh bundle. It then passes the bundle to
 * ConvertXmlSettingsBundleToJson. That method requires a builder able to convert settings,
 * converts the bundle, and stores the item id and profile inside the JSON group before serializing
 * it. Items that fail at any step are logged and left out of the result.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData;

public class FileTypeSettingsJsonSerializer
{
    private readonly ISettingsBundle _settings;
    private readonly IFileTypeManagerConfiguration _fileTypeManagerConfiguration;
    private readonly IFileTypeDefinition[] _fileTypeDefinitions;
    private readonly ILogger _logger;

    public const string FileTypeConfiguration_ComponentBuilderId = "FileTypeConfiguration_ComponentBuilderId";
    public const string FileTypeConfiguration_ProfileData = "FileTypeConfiguration_ProfileData";

    public FileTypeSettingsJsonSerializer(ISettingsBundle settings,
        IFileTypeManagerConfiguration fileTypeManagerConfiguration,
        IFileTypeDefinition[] fileTypeDefinitions,
        ILogger logger)
    {
        _settings = settings;
        _fileTypeManagerConfiguration = fileTypeManagerConfiguration;
        _fileTypeDefinitions = fileTypeDefinitions;
        _logger = logger;
    }
    public Dictionary<string, string> GenerateJsonFileTypeSettings()
    {
        var settings = _settings;
        var fileTypeManagerConfiguration = _fileTypeManagerConfiguration;
        var fileTypeDefinitions = _fileTypeDefinitions;

        var completer = new Dictionary<string, string>();
        foreach (var fileManConfItem in fileTypeManagerConfiguration)
        {
            if (fileManConfItem.Profile == null) continue;
            // The profile's own definition id is used when set, otherwise the item's id. This id
            // picks the component builder, names the group passed to the converter and becomes the
            // result key.
            var componentBuilderFileTypeDefinitionId = fileManConfItem.Profile == null || string.IsNullOrEmpty(fileManConfItem.Profile.FileTypeDefinitionId)
                ? fileManConfItem.FileTypeDefinitionId
                : fileManConfItem.Profile.FileTypeDefinitionId;
            // Null when no definition has a matching id; the conversion call then throws, and the
            // item is only logged.
            var componentBuilder = fileTypeDefinitions.FirstOrDefault(f => f.FileTypeInformation.FileTypeDefinitionId.Id == componentBuilderFileTypeDefinitionId)?.ComponentBuilder;
            // A new bundle holding only this item's group, so the converter sees one file type's
            // settings and the project bundle is not written to.
            ISettingsBundle settingsBundle = SettingsUtil.CreateSettingsBundle(null);
            // Read and copied under the item's id, which differs from the id given to the
            // converter when the profile names another definition.
            ISettingsGroup projectSettingsGroup = settings.GetSettingsGroup(fileManConfItem.FileTypeDefinitionId);
            ISettingsGroup copiedSettingsGroup = settingsBundle.GetSettingsGroup(fileManConfItem.FileTypeDefinitionId);
            copiedSettingsGroup.ImportSettings(projectSettingsGroup);
            var profileData = new FileTypeConfigurationProfile
            {
                ComponentBuilderId = fileManConfItem.FileTypeDefinitionId,
                Profile = fileManConfItem.Profile,
            };
            try
            {
                string value = ConvertXmlSettingsBundleToJson(settingsBundle, componentBuilderFileTypeDefinitionId, fileManConfItem.FileTypeDefinitionId, componentBuilder, profileData);
                // Add throws on a repeated key, for example two items whose ids differ only in
                // case; the catch below logs it, so the first entry is kept.
                completer.Add(componentBuilderFileTypeDefinitionId.ToLower(), value);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, ex.Message);
            }
        }
        return completer;
    }
    private string ConvertXmlSettingsBundleToJson(ISettingsBundle xmlSettingsBundle, string componentBuilderFileTypeDefinitionId,
        string typeFileTypeDefinitionId, IFileTypeComponentBuilder componentBuilder, FileTypeConfigurationProfile profile)
    {
        // A null builder, or one that cannot convert settings, makes the whole item fail with an
        // exception that the caller catches.
        var fileTypeSettingsConverterComponentBuilder = componentBuilder as IFileTypeSettingsConverterComponentBuilder;
        if (fileTypeSettingsConverterComponentBuilder == null)
        {
            throw new Exception($"This file type {typeFileTypeDefinitionId} can not be used in LC.");
        }
        ISettingsBundle jsonSettingsBundle = SettingsUtil.CreateJsonSettingsBundle();
        fileTypeSettingsConverterComponentBuilder.BuildFileTypeSettingsConverter(null).ConvertXmlToJson(xmlSettingsBundle, jsonSettingsBundle, componentBuilderFileTypeDefinitionId);

        ISettingsGroup settingsGroup = jsonSettingsBundle.GetSettingsGroup(componentBuilderFileTypeDefinitionId);
        // Set after conversion so both values are part of the serialized string next to the
        // converted settings.
        settingsGroup.GetSetting<string>(FileTypeConfiguration_ComponentBuilderId).Value = typeFileTypeDefinitionId;
        settingsGroup.GetSetting<FileTypeConfigurationProfile>(FileTypeConfiguration_ProfileData).Value = profile;
        return SettingsUtil.SerializeJsonSettingsBundle(jsonSettingsBundle);
    }
}
