using System;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of the tasks that copy the files of a project out of it: where to, and which version of each file.
    /// Each file goes into a folder of its language under the export location.
    /// </summary>
    public class ExportFilesSettings : SettingsGroup
    {
        private const string ExportLocationSetting = "ExportLocation";
        private const string ExportFileVersionSetting = "ExportFileVersion";

        /// <summary>
        /// The folder the files are copied to; the user's documents folder unless set.
        /// </summary>
        public Setting<string> ExportLocation
        {
            get { return GetSetting<string>(ExportLocationSetting); }
        }

        /// <summary>
        /// Which version of each file is copied; the original format unless set.
        /// </summary>
        public Setting<ExportFileVersion> ExportFileVersion
        {
            get { return GetSetting<ExportFileVersion>(ExportFileVersionSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case ExportLocationSetting:
                    return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                case ExportFileVersionSetting:
                    return Settings.ExportFileVersion.ExportOriginalVersion;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
