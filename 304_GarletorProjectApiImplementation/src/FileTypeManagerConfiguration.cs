using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Which file types of a file type manager a project or template uses, kept as XML in its
    /// settings.
    /// </summary>
    public class FileTypeManagerConfiguration : Collection<FileTypeManagerConfigurationItem>, IFileTypeManagerConfiguration
    {
        private const string SettingsGroupId = "FileTypeManagerConfigurationSettingsGroup";
        private readonly string _settingId;
        private ISettingsBundle _settings;

        public FileTypeManagerConfiguration(string settingId)
        {
            _settingId = settingId;
        }

        /// <summary>
        /// The configuration a project keeps in the settings given.
        /// </summary>
        public FileTypeManagerConfiguration(ISettingsBundle settings)
            : this(FileTypeConfiguration.FileTypeManagerConfigurationSettingId)
        {
            _settings = settings;
        }

        /// <summary>
        /// The settings the configuration is read from by <see cref="LoadConfigurationData"/>.
        /// </summary>
        internal ISettingsBundle Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        /// <summary>
        /// Reads the configuration from the settings; false when they hold none.
        /// </summary>
        public bool LoadConfigurationData()
        {
            Clear();
            string xml;
            if (_settings == null || !_settings.GetSettingsGroup(SettingsGroupId).GetSetting(_settingId, out xml) || string.IsNullOrEmpty(xml))
            {
                return false;
            }
            foreach (FileTypeManagerConfigurationItem item in FileTypeManagerConfigurationList.GetFileTypeManagerConfigurationList(xml))
            {
                Add(item);
            }
            return true;
        }

        public void SaveConfigurationData(ISettingsBundle settings)
        {
            FileTypeManagerConfigurationList list = new FileTypeManagerConfigurationList();
            list.AddRange(this);
            settings.GetSettingsGroup(SettingsGroupId).GetSetting<string>(_settingId).Value =
                FileTypeManagerConfigurationList.GetFileTypeManagerConfigurationListXml(list);
        }

        public void ClearConfigurationData()
        {
            Clear();
            if (_settings != null)
            {
                _settings.GetSettingsGroup(SettingsGroupId).RemoveSetting(_settingId);
            }
        }

        /// <summary>
        /// One enabled entry for each file type definition of the manager.
        /// </summary>
        public void PopulateFromFileTypeManager(IFileTypeManager fileTypeManager)
        {
            Clear();
            foreach (IFileTypeDefinition definition in fileTypeManager.FileTypeDefinitions)
            {
                FileTypeManagerConfigurationItem item = new FileTypeManagerConfigurationItem();
                item.FileTypeDefinitionId = definition.FileTypeInformation.FileTypeDefinitionId.Id;
                item.Enabled = definition.FileTypeInformation.Enabled;
                Add(item);
            }
        }
    }
}
