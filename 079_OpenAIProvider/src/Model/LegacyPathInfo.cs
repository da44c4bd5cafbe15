/*
 * Resolves a chain of folders under the roaming application-data folder, plus two settings file
 * paths inside the last of them. Each folder property builds its path from the one above it:
 * AppstoreFolderPath, then ApplicationFolderPath, then the Logs and Settings folders. The first
 * read of each folder property computes the path, creates the directory if it is absent, and
 * caches the result in a field. Later reads return the cached path without touching the disk. The
 * singleton factory passes this class to the configuration manager as the previous location, and
 * the manager only reads the two files from it.
 */
using OpenAI.Provider.Interfaces;
using System;
using System.IO;

namespace OpenAI.Provider.Model
{
    public class LegacyPathInfo : IPathInfo, ICloneable
    {
        #region Constants

        /// <summary>
        /// These names become the folder and file segments of every path below, so changing one
        /// moves where the files are looked up.
        /// </summary>
        const string AppStorePathName = "Drarovex AppStore";
        const string ApplicationPathName = "OpenAI Provider for Drarovex";
        const string SettingsPathName = "Settings";
        const string LogsPathName = "Logs";
        const string ProviderSettingsFileName = "ProviderSettings.xml";
        const string ConnectionsFileName = "Connections.xml";

        #endregion


        #region IPathInfo Members

        string _appstoreFolderPath;
        public string AppstoreFolderPath
        {
            get
            {
                // The cached path is returned as is, so a folder deleted after the first read is
                // not created again by this instance.
                if (!string.IsNullOrEmpty(_appstoreFolderPath))
                {
                    return _appstoreFolderPath;
                }
                // GetFolderPath resolves the per-user roaming folder, and the app-store folder
                // name is appended to it.
                _appstoreFolderPath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppStorePathName);
                if (!Directory.Exists(_appstoreFolderPath))
                {
                    Directory.CreateDirectory(_appstoreFolderPath);
                }
                return _appstoreFolderPath;
            }
        }

        string _applicationFolderPath;
        public string ApplicationFolderPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_applicationFolderPath))
                {
                    return _applicationFolderPath;
                }
                // Reading AppstoreFolderPath here creates the parent folder before the child.
                // Path.Combine alone would not create it.
                _applicationFolderPath = Path.Combine(AppstoreFolderPath, ApplicationPathName);
                if (!Directory.Exists(_applicationFolderPath))
                {
                    Directory.CreateDirectory(_applicationFolderPath);
                }
                return _applicationFolderPath;
            }
        }

        string _logsFolderPath;
        public string ApplicationLogsFolderPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_logsFolderPath))
                {
                    return _logsFolderPath;
                }
                // Logs and Settings both hang off ApplicationFolderPath, so the first read of
                // either one also creates the whole parent chain.
                _logsFolderPath = Path.Combine(ApplicationFolderPath, LogsPathName);
                if (!Directory.Exists(_logsFolderPath))
                {
                    Directory.CreateDirectory(_logsFolderPath);
                }
                return _logsFolderPath;
            }
        }

        string _settingsFolderPath;
        public string SettingsFolderPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_settingsFolderPath))
                {
                    return _settingsFolderPath;
                }
                _settingsFolderPath = Path.Combine(ApplicationFolderPath, SettingsPathName);
                if (!Directory.Exists(_settingsFolderPath))
                {
                    Directory.CreateDirectory(_settingsFolderPath);
                }
                return _settingsFolderPath;
            }
        }

        /// <summary>
        /// These two paths only ensure that the Settings folder exists. The files themselves are
        /// not created here, which is why callers check Exists before loading.
        /// </summary>
        public string ProviderSettingsFilePath => Path.Combine(SettingsFolderPath, ProviderSettingsFileName);
        public string ConnectionsFilePath => Path.Combine(SettingsFolderPath, ConnectionsFileName);
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Returns a new instance with empty caches rather than copying the cached fields, so the
        /// clone resolves its paths, and creates any missing folders, again on first use.
        /// </summary>
        public object Clone()
        {
            return new LegacyPathInfo();
        }

        #endregion
    }
}
