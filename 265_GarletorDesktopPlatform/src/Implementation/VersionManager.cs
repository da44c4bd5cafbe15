/*
 * Keeps a map from component id to version string, stored as indented JSON in a fixed file under
 * the unversioned user app data folder. Load must run before GetVersion or SetVersion, because the
 * map stays null until then, and later Load calls keep the map already in memory. Changes live
 * only in memory until Save writes the whole map back. Read and write failures are logged as
 * warnings and not thrown, so an unreadable or missing file starts an empty map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Versioning;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.Implementation
{
    public class VersionManager : IVersionManager
    {
        private Dictionary<string, string> _versionInfo;
        private readonly ILogger<VersionManager> _log;
        private readonly IFile _file;
        private readonly string _versionManagerFilePath = Path.Combine(
            VersionedPaths.UnversionedUserAppDataPath,
            "VersionManager.json");

        public VersionManager(ILogger<VersionManager> log, IFile file)
        {
            _log = log;
            _file = file;
        }

        public string GetVersion(string componentId)
        {
            // An unknown id yields null and does not throw.
            _versionInfo.TryGetValue(componentId, out var version);
            return version;
        }

        public void SetVersion(string componentId, string version)
        {
            if (_versionInfo.ContainsKey(componentId))
            {
                _versionInfo.Remove(componentId);
            }
            // Any earlier version stored for the id is replaced.
            _versionInfo[componentId] = version;
        }

        public void Load()
        {
            if (_versionInfo != null) return;
            if (_file.Exists(_versionManagerFilePath))
            {
                try
                {
                    var json = _file.ReadAllText(_versionManagerFilePath);
                    _versionInfo = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
                    // A file holding the JSON literal null deserializes to null and falls through
                    // to an empty map.
                    if (_versionInfo != null) return;
                }
                catch (Exception ex)
                {
                    _log.LogWarning(ex, "Error while loading version manager");
                }
            }
            _versionInfo = new Dictionary<string, string>();
        }

        public void Save()
        {
            try
            {
                var json = JsonConvert.SerializeObject(_versionInfo, Formatting.Indented);
                _file.WriteAllText(_versionManagerFilePath, json);
            }
            catch (Exception ex)
            {
                _log.LogWarning(ex, "Error while saving version manager");
            }
        }
    }
}
