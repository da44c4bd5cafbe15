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
