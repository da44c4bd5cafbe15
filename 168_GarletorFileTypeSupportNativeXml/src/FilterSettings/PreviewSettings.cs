/*
 * Holds the preview's style sheet in a DependencyFileManager and stores it in a settings group as
 * two strings: the style sheet's file name and its text. The dependency files and BaseDirectory
 * are kept only in memory. PopulateFromSettingsBundle resets first and then rebuilds the manager,
 * so an object read from a bundle keeps no files from before.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The XML preview's style sheet and its dependency files.
    /// </summary>
    public class PreviewSettings : FileTypeSettingsBase
    {
        private const string SettingBaseTransformFileName = "PreviewBaseTransformFileName";
        private const string SettingBaseTransform = "PreviewBaseTransform";

        public PreviewSettings()
        {
            // The manager must exist before any property is read, because the getters dereference
            // it without a null check.
            ResetToDefaults();
        }

        public DependencyFileManager DependencyFileManager { get; private set; }

        /// <summary>The folder the style sheet came from, which its relative references start at.</summary>
        public string BaseDirectory { get; set; }

        public DependencyFile BaseTransform
        {
            get { return DependencyFileManager.BaseTransform; }
            set
            {
                DependencyFileManager.BaseTransform = value;
                // Keeps the file name in step with the transform; setting null clears both, and a
                // save then writes empty strings.
                DependencyFileManager.BaseTransformFileName = value?.Filename ?? string.Empty;
            }
        }

        public List<DependencyFile> DependencyFiles
        {
            get { return DependencyFileManager.DependencyFiles; }
        }

        public override void ResetToDefaults()
        {
            // Replaces the whole manager, dropping the transform and the dependency files, while
            // BaseDirectory keeps its value.
            DependencyFileManager = new DependencyFileManager();
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ResetToDefaults();
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            DependencyFileManager.BaseTransformFileName = GetSettingFromSettingsGroup(group, SettingBaseTransformFileName, string.Empty);
            string transform = GetSettingFromSettingsGroup(group, SettingBaseTransform, string.Empty);
            // An empty stored transform means there is none: BaseTransform stays null even if a
            // file name was stored, so only the name survives a round trip.
            if (transform.Length > 0)
            {
                DependencyFileManager.BaseTransform = new DependencyFile { Filename = DependencyFileManager.BaseTransformFileName, File = transform };
            }
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Empty is passed as the default, matching the defaults used when reading back in
            // PopulateFromSettingsBundle.
            UpdateSettingInSettingsGroup(group, SettingBaseTransformFileName, DependencyFileManager.BaseTransformFileName ?? string.Empty, string.Empty);
            UpdateSettingInSettingsGroup(group, SettingBaseTransform, DependencyFileManager.BaseTransform?.File ?? string.Empty, string.Empty);
        }
    }
}
