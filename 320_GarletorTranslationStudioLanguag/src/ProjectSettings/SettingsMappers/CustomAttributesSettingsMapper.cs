/*
 * Copies the custom attribute definitions of a downloaded cloud project into the local project's
 * "ProjectCustomAttributeSettings" settings group. MapProjectSettings asks GetCustomAttributes for
 * a new list. GetCustomAttributes converts each cloud attribute and gets its type from
 * GetSettingsCustomAttributeType. When the cloud project has no attribute collection, the local
 * setting is left as it was.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using System.Collections.Generic;
using CustomAttribute = Garletor.ProjectApi.Settings.CustomAttribute;
using CustomAttributeTypeEnum = Garletor.ProjectApi.Settings.CustomAttributeTypeEnum;
using ModelCustomAttributeTypeEnum = Garletor.ApiClientSdk.StudioBFF.Models.CustomAttributeTypeEnum;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
    internal class CustomAttributesSettingsMapper : IProjectSettingsMapper
    {
        private readonly IProject _project;
        private readonly ProjectModelDownload _languageCloudProject;
        public CustomAttributesSettingsMapper(IProject project,
            ProjectModelDownload languageCloudProject)
        {
            _project = project;
            _languageCloudProject = languageCloudProject;
        }
        public void MapProjectSettings()
        {
            var projectCustomAttributeSettings =
                _project.Settings.GetSettingsGroup("ProjectCustomAttributeSettings");

            var customAttributes = GetCustomAttributes();

            // A null result means the cloud model has no attribute collection, so the existing
            // local list is kept rather than cleared. An empty cloud collection gives an empty
            // list, and that empty list does overwrite the local one.
            if (customAttributes != null)
            {
                var customAttributeList = projectCustomAttributeSettings.GetSetting<CustomAttributeList>("CustomAttributes");
                // The whole list value is replaced, not merged, so local attributes that are
                // absent from the cloud project are dropped.
                customAttributeList.Value = customAttributes;
            }
        }

        /// <summary>
        /// Returns null when the cloud model's collection is null. Otherwise it returns a new list
        /// with one converted entry per cloud attribute, in the same order, and duplicate names in
        /// the source stay duplicated.
        /// </summary>
        private CustomAttributeList GetCustomAttributes()
        {
            if (_languageCloudProject.CustomAttributes != null)
            {
                var codProjectCustomAttributes = new CustomAttributeList();
                foreach (var customAttribute in _languageCloudProject.CustomAttributes)
                {
                    // Values are copied into a new list, so later edits to the settings value do
                    // not change the cloud model's collection.
                    var CAttribute = new CustomAttribute
                    {
                        Name = customAttribute.Name,
                        DisplayName = customAttribute.DisplayName,
                        Type = GetSettingsCustomAttributeType(customAttribute.Type),
                        Values = new List<string>(customAttribute.Values)
                    };

                    codProjectCustomAttributes.Add(CAttribute);
                }
                return codProjectCustomAttributes;
            }
            return null;
        }
        /// <summary>
        /// Maps each of the eight listed cloud attribute types to the local enum member of the same
        /// name. Any value outside these eight falls back to SingleList instead of throwing.
        /// </summary>
        private CustomAttributeTypeEnum GetSettingsCustomAttributeType(ModelCustomAttributeTypeEnum modelCAType)
        {
            switch (modelCAType)
            {
                case ModelCustomAttributeTypeEnum.Single:
                    return CustomAttributeTypeEnum.Single;
                case ModelCustomAttributeTypeEnum.Multiple:
                    return CustomAttributeTypeEnum.Multiple;
                case ModelCustomAttributeTypeEnum.Boolean:
                    return CustomAttributeTypeEnum.Boolean;
                case ModelCustomAttributeTypeEnum.Date:
                    return CustomAttributeTypeEnum.Date;
                case ModelCustomAttributeTypeEnum.Numerical:
                    return CustomAttributeTypeEnum.Numerical;
                case ModelCustomAttributeTypeEnum.FreeText:
                    return CustomAttributeTypeEnum.FreeText;
                case ModelCustomAttributeTypeEnum.SingleList:
                    return CustomAttributeTypeEnum.SingleList;
                case ModelCustomAttributeTypeEnum.MultipleList:
                    return CustomAttributeTypeEnum.MultipleList;
                default:
                    return CustomAttributeTypeEnum.SingleList;
            }
        }
    }
}
