/*
 * Registers file type definitions with a file type manager from a .settings file, reading that
 * file twice: once as a settings bundle and once as raw XML text. Each settings group with a
 * component builder id is matched against template builders first, then against builders of
 * existing definitions. Its profile comes from the raw XML element under the group's profile
 * setting, or else from that setting's string value. The two public entry points differ only in
 * whether the loaded bundle then replaces the manager's SettingsBundle.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.Core.Bcm.BcmConverters.Helpers;

public static class FileTypeManagerHelper
{
    /// <summary>
    /// A group is registered only when this setting's value equals some builder's
    /// FileTypeDefinitionId.Id.
    /// </summary>
    private const string _settingFileTypeConfigurationComponentBuilderId =
        "FileTypeConfiguration_ComponentBuilderId";

    private const string _settingFileTypeConfigurationProfileData =
        "FileTypeConfiguration_ProfileData";

    private const string _xmlSchema = "http://www.w3.org/2001/XMLSchema-instance";
    private const string _garletorFts = "http://www.garletor.com/filetypesupport";

    /// <summary>
    /// Loads settings from a .settings file, processes every SettingsGroup that contains a non-empty
    /// FileTypeConfiguration_ComponentBuilderId, and adds a corresponding file type definition
    /// (component builder + raw XML profile) to the provided FileTypeManager.
    /// This is intended for embedded/nested file types that cannot be registered via the KnownFileTypes API.
    /// </summary>
    public static void AddFileTypeBasedOnSettingsAndProfiles(IFileTypeManager fileTypeManager, string settingsFilePath)
    {
        var (bundle, xmlAsString) = LoadSettingsAndXml(settingsFilePath);

        ProcessSettingsGroups(fileTypeManager, bundle, xmlAsString);
        fileTypeManager.SettingsBundle = bundle;            // after we added all the file type definition
                                                            // (which include keeping the settings copy)
    }

    /// <summary>
    /// Performs the same registration as AddFileTypeBasedOnSettingsAndProfiles but leaves the
    /// manager's SettingsBundle as it was.
    /// </summary>
    public static void AddEmbeddedFileTypeBasedOnSettings(IFileTypeManager fileTypeManager, string settingsFilePath)
    {
        var (bundle, xmlAsString) = LoadSettingsAndXml(settingsFilePath);
        ProcessSettingsGroups(fileTypeManager, bundle, xmlAsString);
    }
    /// <summary>
    /// Nothing here catches read errors, so a missing or unreadable path throws to the caller.
    /// </summary>
    private static (ISettingsBundle bundle, string xmlAsString) LoadSettingsAndXml(string settingsFilePath)
    {
        using var reader = XmlReader.Create(settingsFilePath);
        var bundle = SettingsUtil.DeserializeSettingsBundle(reader, null);
        // The raw text lets ExtractXmlSnippet pull the FileTypeInformation element out by group
        // id; each group parses this full text again.
        string xmlAsString = File.ReadAllText(settingsFilePath);

        return (bundle, xmlAsString);
    }

    private static void ProcessSettingsGroups(IFileTypeManager fileTypeManager, ISettingsBundle bundle, string xmlAsString)
    {
        foreach (string groupId in bundle.GetSettingsGroupIds())
        {
            var settingsGroup = bundle.GetSettingsGroup(groupId);
            ProcessSettingsGroup(fileTypeManager, settingsGroup, xmlAsString);
        }
    }

    private static void ProcessSettingsGroup(IFileTypeManager fileTypeManager, ISettingsGroup settingsGroup, string xmlAsString)
    {
        var componentBuilderId = settingsGroup.GetSetting<string>(_settingFileTypeConfigurationComponentBuilderId);
        // Groups without a builder id are skipped, as are groups whose id matches no builder (next
        // check).
        if (string.IsNullOrEmpty(componentBuilderId))
        {
            return;
        }

        var fileTypeComponentBuilder = GetFileTypeComponentBuilder(fileTypeManager, componentBuilderId);
        if (fileTypeComponentBuilder == null)
        {
            return;
        }

        var fileTypeProfile = CreateFileTypeProfile(settingsGroup, xmlAsString);
       
        var fileTypeDefinition = fileTypeManager.CreateFileTypeDefinition(fileTypeComponentBuilder, fileTypeProfile);
        fileTypeManager.AddFileTypeDefinition(fileTypeDefinition);
    }

    private static FileTypeProfile CreateFileTypeProfile(ISettingsGroup settingsGroup, string xmlAsString)
    {
        var profileDataSetting = settingsGroup.GetSetting<string>(_settingFileTypeConfigurationProfileData);
        // try to extract the file type profile data from a file configuration file
        // this takes precedence over the copy from the .settings file which can be found above
        var profileData = ExtractXmlSnippet(xmlAsString, settingsGroup.Id);

        // A non-empty XML snippet wins; a null snippet, from a parse error or a missing node,
        // falls back to the setting's string, and null is returned when both are empty.
        string resultProfileData = !string.IsNullOrEmpty(profileData) ? profileData : profileDataSetting;

        if (string.IsNullOrEmpty(resultProfileData))
        {
            return null;
        }

        return FileTypeProfile.GetFileTypeProfile(resultProfileData);
    }

    /// <summary>
    /// Walks from the first SettingsGroup whose Id equals groupId to its profile Setting child,
    /// then to that setting's FileTypeInformation child, and returns the element's outer XML; a
    /// missing step yields null through the null-conditional chain.
    /// </summary>
    private static string ExtractXmlSnippet(string xmlAsString, string groupId)
    {
        if (string.IsNullOrEmpty(xmlAsString))
        {
            return null;
        }

        try
        {
            var xmlDoc = new XmlDocument();
            // With a null resolver, LoadXml does not fetch external entities or DTDs that the text
            // references.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlAsString);

            var nsmgr = CreateNamespaceManager(xmlDoc);

            // The unprefixed name only matches SettingsGroup elements in no namespace.
            var groupNode = xmlDoc.SelectNodes("//SettingsGroup").Cast<XmlNode>().OfType<XmlElement>()
                .FirstOrDefault(g => g.GetAttribute("Id") == groupId);

            // Setting is matched unprefixed, while FileTypeInformation must be in the namespace
            // bound to the prefix in CreateNamespaceManager.
            return groupNode?.SelectSingleNode($"Setting[@Id='{_settingFileTypeConfigurationProfileData}']")
                ?.SelectSingleNode($"garletor:FileTypeInformation", nsmgr)?.OuterXml;
        }
        catch (XmlException)
        {
            return null;
        }
    }
    private static XmlNamespaceManager CreateNamespaceManager(XmlDocument xmlDoc)
    {
        var nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
        nsmgr.AddNamespace("i", _xmlSchema);
        nsmgr.AddNamespace("garletor", _garletorFts);
        return nsmgr;
    }

    /// <summary>
    /// Asks each candidate for its file type information with an empty argument and compares the
    /// definition id. Template builders are searched before the builders of registered definitions,
    /// and the first match wins; null means the group is skipped.
    /// </summary>
    private static IFileTypeComponentBuilder GetFileTypeComponentBuilder(IFileTypeManager fileTypeManagerAccessor,
        string componentBuilderFileTypeDefinitionId)
    {
        foreach (var templateComponentBuilder in new TemplateComponentBuilderManager(fileTypeManagerAccessor)
                     .TemplateComponentBuilders)
        {
            if (templateComponentBuilder.BuildFileTypeInformation(string.Empty).FileTypeDefinitionId.Id ==
                componentBuilderFileTypeDefinitionId)
            {
                return templateComponentBuilder;
            }
        }

        foreach (var componentBuilder in fileTypeManagerAccessor.FileTypeDefinitions.Select(ftd =>
                     ftd.ComponentBuilder))
        {
            if (componentBuilder.BuildFileTypeInformation(string.Empty).FileTypeDefinitionId.Id ==
                componentBuilderFileTypeDefinitionId)
            {
                return componentBuilder;
            }
        }

        return null;
    }
}
