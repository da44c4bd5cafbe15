using System;
using OpenAI.Provider.Interfaces;
using System.IO;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Represents the paths used by the plugin.
    /// </summary>
    public class PathInfo : IPathInfo, ICloneable
    {
        /// <summary>
        /// Each folder path is resolved on first read and then cached in its field. The folder is
        /// created if absent, so reading a property touches the disk and can throw on access or
        /// path errors.
        /// </summary>
        private string _appstoreFolderPath;
        private string _applicationFolderPath;
        private string _settingsFolderPath;
        private string _logsFolderPath;

        private const string AppStorePathName = "Drarovex AppStore";
        private const string ApplicationPathName = "OpenAI Provider for Drarovex";
        private const string SettingsPathName = "Settings";
        private const string LogsPathName = "Logs";
        /// <summary>
        /// The file-path properties only combine names. Reading them creates the Settings folder
        /// but never the files, e.g. %APPDATA%\Drarovex AppStore\OpenAI Provider for
        /// Drarovex\Settings\ProviderSettings.xml.
        /// </summary>
        private const string ProviderSettingsFileName = "ProviderSettings.xml";
        private const string CustomerExperienceFileName = "CustomerExperience.xml";
        private const string ConnectionsFileName = "Connections.xml";

        /// <summary>
        /// Gets the path to the Drarovex AppStore folder.
        /// </summary>
        public string AppstoreFolderPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_appstoreFolderPath))
                {
                    return _appstoreFolderPath;
                }

                // Rooted in the user's roaming ApplicationData folder, so each Windows user gets a
                // separate tree.
                _appstoreFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppStorePathName);
                if (!Directory.Exists(_appstoreFolderPath))
                {
                    Directory.CreateDirectory(_appstoreFolderPath);
                }

                return _appstoreFolderPath;
            }
        }

        /// <summary>
        /// Gets the path to the application folder.
        /// </summary>
        public string ApplicationFolderPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_applicationFolderPath))
                {
                    return _applicationFolderPath;
                }

                // Reading AppstoreFolderPath here ensures the parent folder exists before this one
                // is created.
                _applicationFolderPath = Path.Combine(AppstoreFolderPath, ApplicationPathName);
                if (!Directory.Exists(_applicationFolderPath))
                {
                    Directory.CreateDirectory(_applicationFolderPath);
                }

                return _applicationFolderPath;
            }
        }

        /// <summary>
        /// Gets the path to the application logs folder.
        /// </summary>
        public string ApplicationLogsFolderPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_logsFolderPath))
                {
                    return _logsFolderPath;
                }

                // Built from ApplicationFolderPath, so both ancestor folders exist before Logs is
                // created.
                _logsFolderPath = Path.Combine(ApplicationFolderPath, LogsPathName);
                if (!Directory.Exists(_logsFolderPath))
                {
                    Directory.CreateDirectory(_logsFolderPath);
                }

                return _logsFolderPath;
            }
        }

        /// <summary>
        /// Gets the path to the settings folder.
        /// </summary>
        public string SettingsFolderPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_settingsFolderPath))
                {
                    return _settingsFolderPath;
                }

                // Built from ApplicationFolderPath, so both ancestor folders exist before Settings
                // is created.
                _settingsFolderPath = Path.Combine(ApplicationFolderPath, SettingsPathName);
                if (!Directory.Exists(_settingsFolderPath))
                {
                    Directory.CreateDirectory(_settingsFolderPath);
                }

                return _settingsFolderPath;
            }
        }

        /// <summary>
        /// Gets the path to the provider settings file.
        /// </summary>
        public string ProviderSettingsFilePath => Path.Combine(SettingsFolderPath, ProviderSettingsFileName);

        /// <summary>
        /// Gets the path to the customer experience file.
        /// </summary>
        public string CustomerExperienceFilePath => Path.Combine(SettingsFolderPath, CustomerExperienceFileName);

        /// <summary>
        /// Gets the path to the connections file.
        /// </summary>
        public string ConnectionsFilePath => Path.Combine(SettingsFolderPath, ConnectionsFileName);

        /// <summary>
        /// Creates a clone of the current object.
        /// </summary>
        /// <returns>A clone of the current object.</returns>
        public object Clone()
        {
            // Returns a fresh instance with empty caches rather than copying fields; paths are
            // recomputed on first read and come out the same.
            return new PathInfo();
        }
    }
}
