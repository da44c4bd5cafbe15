/*
 * Holds the projects providers in a list, loaded from the settings file when it exists and written
 * back whole only by Save, so adds, removals and folder changes stay in memory until then. Every
 * lookup goes through Find, keyed by local data folder, so each method agrees on which entry a
 * folder names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Garletor.Desktop.Logger;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Implementation.Repositories;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Keeps the list of projects providers the application knows in its settings file.
    /// </summary>
    public class ApplicationRepository : IApplicationRepository
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<ProjectsProviderInfo>), new XmlRootAttribute("ProjectsProviders"));

        private readonly ILog _logger;
        private readonly string _settingsFilePath;
        private readonly List<ProjectsProviderInfo> _providers;

        public ApplicationRepository(ILog logger, string settingsFilePath)
        {
            _logger = logger;
            _settingsFilePath = settingsFilePath;
            _providers = File.Exists(settingsFilePath)
                ? ProjectXmlFile.Load<List<ProjectsProviderInfo>>(settingsFilePath, Serializer)
                : new List<ProjectsProviderInfo>();
        }

        public void AddProjectsProvider(ProjectsProviderInfo providerInfo)
        {
            // A folder that Find already matches keeps its first entry and the new info is
            // dropped, so each folder has one entry.
            if (!Exists(providerInfo.LocalDataFolder))
            {
                _providers.Add(providerInfo);
            }
        }

        public bool Exists(string localDataFolder)
        {
            return Find(localDataFolder) != null;
        }

        public List<ProjectsProviderInfo> GetAllProviders()
        {
            // A copy of the list, so callers cannot add or remove entries, though the info objects
            // in it are the same ones Save writes.
            return _providers.ToList();
        }

        public void RemoveProjectsProvider(string localDataFolder)
        {
            // For an unknown folder Find returns null, and no entry is removed.
            _providers.Remove(Find(localDataFolder));
        }

        public void Save()
        {
            if (_logger != null)
            {
                _logger.Debug("Saving the projects providers to " + _settingsFilePath);
            }
            ProjectXmlFile.Save(_settingsFilePath, Serializer, _providers);
        }

        public void UpdateLocalProjectServerDataFolder(string oldDataFolder, string newDataFolder)
        {
            ProjectsProviderInfo info = Find(oldDataFolder);
            if (info != null)
            {
                info.LocalDataFolder = newDataFolder;
            }
        }

        private ProjectsProviderInfo Find(string localDataFolder)
        {
            // Paths are made full, a trailing separator is dropped and case is ignored, so
            // "C:\Projects\" and "c:\projects" match. Relative paths resolve against the current
            // directory.
            return _providers.FirstOrDefault(p => string.Equals(
                Path.GetFullPath(p.LocalDataFolder).TrimEnd(Path.DirectorySeparatorChar),
                Path.GetFullPath(localDataFolder).TrimEnd(Path.DirectorySeparatorChar),
                StringComparison.OrdinalIgnoreCase));
        }
    }
}
