/*
 * Rebuilds a project's file type configuration from a list of serialized settings bundles.
 * LoadFileTypeSettings deserializes each bundle and passes its first settings group to
 * GetCustomFileTypeDefinition. That method asks the injected builder provider for a matching
 * component builder, creates a file type definition from it and derives a profile through
 * GetProfileOverride. The resulting items are split into main filters and sub-content filters,
 * turned into FileTypeManagerConfigurationItem lists and written into the project's
 * FileTypeManagerConfigurationSettingsGroup. Settings left in a bundle's group after the two
 * configuration keys are removed are imported into the matching project settings group.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings
{
    public class CloudProjectFileTypeSettingsLoader : ICloudProjectFileTypeSettingsLoader
    {
        /// <summary>
        /// Keys read from each bundle's settings group; both are removed from the group once a
        /// definition is built, so they are not imported into the project settings.
        /// </summary>
        private const string SettingFileTypeConfigurationComponentBuilderId = "FileTypeConfiguration_ComponentBuilderId";
        private const string SettingFileTypeConfigurationProfileData = "FileTypeConfiguration_ProfileData";

        private readonly IFileTypeComponentBuilderProvider _fileTypeComponentBuilderProvider;
        private readonly ISettingsNotifier _settingsNotifier;

        public CloudProjectFileTypeSettingsLoader(IFileTypeComponentBuilderProvider fileTypeComponentBuilderProvider, ISettingsNotifier settingsNotifier)
        {
            _fileTypeComponentBuilderProvider = fileTypeComponentBuilderProvider;
            _settingsNotifier = settingsNotifier;
        }

        /// <summary>
        /// Order matters: leftover settings are imported while looping, and the configuration
        /// settings are written only after every bundle has been processed.
        /// </summary>
        public void LoadFileTypeSettings(IProject project, List<FileTypeSettings> fileTypeSettings)
        {
            // On null or empty input the method returns at once, so the project's existing file
            // type configuration stays unchanged.
            if (fileTypeSettings == null || fileTypeSettings.Count == 0)
            {
                return;
            }

            var projectFileTypeConfiguration = project.FileTypeConfiguration;
            var fileTypeDefinitionItems = new List<FileTypeDefinitionItem>();
            var projectSettings = project.Settings;
            foreach (var fileTypeSetting in fileTypeSettings)
            {
                ISettingsBundle settingsBundle;
                // Each Data string must be XML that SettingsUtil can read as a settings bundle.
                using (var stringReader = new StringReader(fileTypeSetting.Data))
                using (var xmlReader = XmlReader.Create(stringReader))
                    settingsBundle = SettingsUtil.DeserializeSettingsBundle(xmlReader, null);

                ISettingsGroup settingsGroup = null;
                // Only the first group the bundle enumerates is used; the break skips any further
                // groups.
                foreach (var settingsGroupId in settingsBundle.GetSettingsGroupIds())
                {
                    settingsGroup = settingsBundle.GetSettingsGroup(settingsGroupId);
                    break;
                }

                // A null result means no builder matched; the bundle is then skipped entirely,
                // including its leftover settings.
                var fileTypeDefinitionFromSettingsGroup = GetCustomFileTypeDefinition(settingsGroup,
                    projectFileTypeConfiguration.FilterManager, out var fileTypeProfileFromDefinition);
                if (fileTypeDefinitionFromSettingsGroup is not null)
                {
                    // Hidden and Enabled are nullable, so reading Value throws
                    // InvalidOperationException when either has no value.
                    fileTypeDefinitionFromSettingsGroup.FileTypeInformation.Hidden = fileTypeSetting.Hidden.Value;
                    fileTypeDefinitionFromSettingsGroup.FileTypeInformation.Enabled = fileTypeSetting.Enabled.Value;
                    fileTypeDefinitionFromSettingsGroup.FileTypeInformation.Removed = fileTypeSetting.Removed;
                    fileTypeDefinitionItems.Add(new FileTypeDefinitionItem()
                    {
                        FileTypeDefinition = fileTypeDefinitionFromSettingsGroup,
                        Profile = fileTypeProfileFromDefinition
                    });
                    // The two configuration keys are removed here so the following check sees only
                    // the remaining settings.
                    settingsGroup.RemoveSetting(SettingFileTypeConfigurationComponentBuilderId);
                    settingsGroup.RemoveSetting(SettingFileTypeConfigurationProfileData);

                    if (settingsGroup.GetSettingIds().Any())
                    {
                        // if we have leeway, then keep it as we will still want to show it in the settings
                        var projectSettingsGroup = projectSettings.GetSettingsGroup(settingsGroup.Id);
                        // Settings are imported into the project group that has the same Id as the
                        // bundle's group.
                        projectSettingsGroup.ImportSettings(settingsGroup);
                    }
                }
            }

            // Example: visible main filter A, hidden main filter B and visible sub-content filter
            // C give main list [A, B] with B's profile cleared, and sub list [C].
            var mainFiltersFileTypeDefinitionItems = fileTypeDefinitionItems
                .Where(d => d.FileTypeDefinition.ComponentBuilder is not ISubContentComponentBuilder && !d.FileTypeDefinition.FileTypeInformation.Hidden).ToList();
            
            var hiddenMainFilterFileTypeDefinitionItems = fileTypeDefinitionItems
                .Where(d => d.FileTypeDefinition.ComponentBuilder is not ISubContentComponentBuilder && d.FileTypeDefinition.FileTypeInformation.Hidden).ToList();

            // Hidden sub-content items fall into none of the three lists, so they are left out of
            // both configuration settings.
            var subFilterFileTypeDefinitionItems = fileTypeDefinitionItems
                .Where(d => d.FileTypeDefinition.ComponentBuilder is ISubContentComponentBuilder && !d.FileTypeDefinition.FileTypeInformation.Hidden).ToList();

            // Hidden main filters keep their entry but carry no profile; the AddRange below places
            // them after all visible main filters.
            hiddenMainFilterFileTypeDefinitionItems.ForEach(d =>
            {
                d.Profile = null;
            });
            mainFiltersFileTypeDefinitionItems.AddRange(hiddenMainFilterFileTypeDefinitionItems);

            var fileTypeManagerConfigurationList = new FileTypeManagerConfigurationList();
            foreach (var item in mainFiltersFileTypeDefinitionItems)
            {
                // Main filter items are keyed by the id the component builder reports, not by the
                // definition's own FileTypeDefinitionId.
                var simpleRegularExpressionComponentBuilderId = item.FileTypeDefinition.ComponentBuilder.BuildFileTypeInformation(string.Empty)
                    .FileTypeDefinitionId.Id;
                
                //Main test file's format and GARLETOR xliff file's format are effectively mandatory in the predefined settings in MideLix
                //Behind the RD the file type definition ids for GARLETOR xliff in component builder's information and file type definition's information are different
                // due to a bug so we are using begins with comparison instead of a full comparison

                if (item.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id.StartsWith("GARLETOR XLIFF"))
                {
                    // Any item whose id starts with this prefix and is removed or disabled is
                    // switched back on and not removed, and the notifier is called once for each
                    // such item.
                    if (item.FileTypeDefinition.FileTypeInformation.Removed || !item.FileTypeDefinition.FileTypeInformation.Enabled)
                    {
                        item.FileTypeDefinition.FileTypeInformation.Enabled = true;
                        item.FileTypeDefinition.FileTypeInformation.Removed = false;

                        _settingsNotifier.ShowFileTypeSettingsUpdatedNotification(project.Guid, project.Name);
                    }
                }

                var configItem = new FileTypeManagerConfigurationItem(simpleRegularExpressionComponentBuilderId,
                    item.FileTypeDefinition.FileTypeInformation.Enabled,
                    item.FileTypeDefinition.FileTypeInformation.Hidden,
                    item.FileTypeDefinition.FileTypeInformation.Removed,
                    item.Profile);
                fileTypeManagerConfigurationList.Add(configItem);
            }

            // Sub-content items are keyed by the definition's own FileTypeDefinitionId.
            var subFiltersFileTypeManagerConfigurationList = new FileTypeManagerConfigurationList();
            foreach (var item in subFilterFileTypeDefinitionItems)
            {
                var configItem = new FileTypeManagerConfigurationItem(
                    item.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id,
                    item.FileTypeDefinition.FileTypeInformation.Enabled,
                    item.FileTypeDefinition.FileTypeInformation.Hidden,
                    item.FileTypeDefinition.FileTypeInformation.Removed,
                    item.Profile);
                subFiltersFileTypeManagerConfigurationList.Add(configItem);
            }

            // The main setting is always overwritten, even with an empty list when no definition
            // could be built.
            var settingsGroupProjectSettings = projectSettings.GetSettingsGroup("FileTypeManagerConfigurationSettingsGroup");
            var settingMain = settingsGroupProjectSettings.GetSetting<FileTypeManagerConfigurationList>("FileTypeManagerConfigurationSettings");
            settingMain.Value = fileTypeManagerConfigurationList;
            // The sub-content setting is written only when there is at least one item, so an
            // existing value is otherwise left as it was.
            if (subFiltersFileTypeManagerConfigurationList.Count != 0)
            {
                var settingSub = settingsGroupProjectSettings.GetSetting<FileTypeManagerConfigurationList>("FileTypeManagerSubContentConfigurationSettings");
                settingSub.Value = subFiltersFileTypeManagerConfigurationList;
            }
        }
        
        /// <summary>
        /// Returns null and leaves the out profile null when the provider finds no builder for the
        /// stored builder id.
        /// </summary>
        private IFileTypeDefinition GetCustomFileTypeDefinition(ISettingsGroup settingsGroup, IFileTypeManager fileTypeManagerAccessor, out FileTypeProfile fileTypeProfileFromDefinition)
        {
            fileTypeProfileFromDefinition = null;

            // A missing builder id setting reads as an empty string.
            var builderId = (string)settingsGroup.GetSetting<string>(SettingFileTypeConfigurationComponentBuilderId, string.Empty);
            var profileData = (FileTypeProfile)settingsGroup.GetSetting<FileTypeProfile>(SettingFileTypeConfigurationProfileData);

            var fileTypeBuilder = _fileTypeComponentBuilderProvider.GetFileTypeComponentBuilder(fileTypeManagerAccessor, builderId);
            if (fileTypeBuilder is null)
            {
                return null;
            }

            var result = fileTypeManagerAccessor.CreateFileTypeDefinition(fileTypeBuilder, profileData);
            // The profile is derived from the created definition, not copied from the stored
            // profile data.
            fileTypeProfileFromDefinition = GetProfileOverride(result);
            return result;
        }

        /// <summary>
        /// Copies descriptive fields from the definition's information into a new profile;
        /// IsStandardCustomization is true only for the Standard customization level.
        /// </summary>
        protected static FileTypeProfile GetProfileOverride(IFileTypeDefinition fileTypeDefinition)
        {
            var result = new FileTypeProfile
            {
                IsStandardCustomization = fileTypeDefinition.CustomizationLevel == FileTypeDefinitionCustomizationLevel.Standard,
                Description = fileTypeDefinition.FileTypeInformation.Description.Content,
                Expression = fileTypeDefinition.FileTypeInformation.Expression,
                FileDialogWildcardExpression = fileTypeDefinition.FileTypeInformation.FileDialogWildcardExpression,
                FileTypeDefinitionId = fileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id,
                FileTypeDocumentName = fileTypeDefinition.FileTypeInformation.FileTypeDocumentName.Content,
                FileTypeDocumentsName = fileTypeDefinition.FileTypeInformation.FileTypeDocumentsName.Content,
                FileTypeName = fileTypeDefinition.FileTypeInformation.FileTypeName.Content,
            };

            // Icon content is copied only when an icon exists and is not embedded; otherwise
            // IconContent keeps its default.
            if (fileTypeDefinition.FileTypeInformation.Icon != null && !fileTypeDefinition.FileTypeInformation.Icon.IsEmbedded)
            {
                result.IconContent = fileTypeDefinition.FileTypeInformation.Icon.Content;
            }

            return result;
        }
    }
}
