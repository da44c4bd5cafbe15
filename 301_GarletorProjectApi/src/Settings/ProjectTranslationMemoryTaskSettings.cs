using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of the project translation memory task.
    /// </summary>
    public class ProjectTranslationMemoryTaskSettings : SettingsGroup
    {
        private const string TranslationMinimumMatchValueSetting = "TranslationMinimumMatchValue";
        private const string CreateServerBasedProjectTranslationMemoriesSetting = "CreateServerBasedProjectTranslationMemories";
        private const string ServerConnectionUriSetting = "ServerConnectionUri";
        private const string ParentResourceGroupPathSetting = "ParentResourceGroupPath";
        private const string TranslationMemoryContainerPathSetting = "TranslationMemoryContainerPath";

        /// <summary>
        /// The lowest match score of the matches written to the project translation memories.
        /// </summary>
        public Setting<int> TranslationMinimumMatchValue
        {
            get { return GetSetting<int>(TranslationMinimumMatchValueSetting); }
        }

        /// <summary>
        /// Whether project translation memories of server-based main memories are created on the server.
        /// </summary>
        public Setting<bool> CreateServerBasedProjectTranslationMemories
        {
            get { return GetSetting<bool>(CreateServerBasedProjectTranslationMemoriesSetting); }
        }

        /// <summary>
        /// The address of the translation memory server the server-based project translation memories are created on.
        /// </summary>
        public Setting<string> ServerConnectionUri
        {
            get { return GetSetting<string>(ServerConnectionUriSetting); }
        }

        /// <summary>
        /// The path of the organization on the server that the server-based project translation memories belong to.
        /// </summary>
        public Setting<string> ParentResourceGroupPath
        {
            get { return GetSetting<string>(ParentResourceGroupPathSetting); }
        }

        /// <summary>
        /// The path on the server of the container that holds the server-based project translation memories' data.
        /// </summary>
        public Setting<string> TranslationMemoryContainerPath
        {
            get { return GetSetting<string>(TranslationMemoryContainerPathSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case TranslationMinimumMatchValueSetting:
                    return 70;
                case CreateServerBasedProjectTranslationMemoriesSetting:
                    return false;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
