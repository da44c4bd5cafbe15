using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of the word count task.
    /// </summary>
    public class WordCountSettings : SettingsGroup
    {
        private const string CreateReportSetting = "CreateReport";

        /// <summary>
        /// Whether the task writes a report for the language direction.
        /// </summary>
        public Setting<bool> CreateReport
        {
            get { return GetSetting<bool>(CreateReportSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case CreateReportSetting:
                    return true;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
