/*
 * Collects the directories of assemblies that MSBuild project files reference through HintPath
 * elements, behind one shared, lazily created instance. GetProjectsPathReferences runs
 * GetProjectPathReferences for each matching file and concatenates the lists. Each project's list
 * is parsed once and then cached by path. Hint paths have variables expanded, then are tried as
 * given and relative to the project folder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Garletor.Core.PluginFramework.Build
{
    /// <summary>
    /// Singleton helper class that simply for a given projects folder (all child sub-folder will be queried for a csproj) returns
    /// all the plugin paths for all the references in this project
    /// </summary>
    public sealed class ProjectReferences
    {
        #region Class members and constructor

        /// <summary>
        /// Lazy creates the instance on the first read of Instance, and by default does so
        /// thread-safely.
        /// </summary>
        private static readonly Lazy<ProjectReferences> _instance =
            new Lazy<ProjectReferences>(() => new ProjectReferences());

        private ProjectReferences() { }


        public static ProjectReferences Instance { get { return _instance.Value; } }

        #endregion

        #region Private members

        /// <summary>
        /// Keyed by the exact projectPath string, so one file reached through differently written
        /// paths is parsed and cached separately.
        /// </summary>
        private readonly ConcurrentDictionary<string, IList<string>> _projectPathReferences = new ConcurrentDictionary<string, IList<string>>();

        #endregion

        #region Public methods

        public IList<string> GetProjectsPathReferences(string projectsFolder, string projectsPattern = "*.csproj")
        {
            var references = new List<string>();
            // Only files directly in projectsFolder are enumerated, and duplicates across projects
            // are kept.
            foreach (var projectQuery in Directory.EnumerateFiles(projectsFolder, projectsPattern))
            {
                references.AddRange(GetProjectPathReferences(projectQuery));
            }
            return references;
        }

        public IList<string> GetProjectPathReferences(string projectPath)
        {
            IList<string> references;
            if (_projectPathReferences.TryGetValue(projectPath, out references))
                return references;

            // A missing project returns this empty list without caching it.
            references = new List<string>();

            // Only process if the project exists
            if (!File.Exists(projectPath))
                return references;

            var doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(projectPath);
                var namespaceManager = new XmlNamespaceManager(doc.NameTable);
                // The ns prefix binds to the 2003 MSBuild namespace, so only HintPath elements in
                // that namespace match.
                namespaceManager.AddNamespace("ns", "http://schemas.microsoft.com/developer/msbuild/2003");
                foreach (XmlNode node in doc.DocumentElement.SelectNodes("//ns:HintPath", namespaceManager))
                {
                    var hintPath = GetDirectoryFromHintPath(node.InnerText, Path.GetDirectoryName(projectPath));
                    // Hint paths that can't be resolved come back empty and are dropped, and
                    // Contains keeps each directory once per project.
                    if (!string.IsNullOrEmpty(hintPath) && !(references.Contains(hintPath)))
                        references.Add(hintPath);
                }
            }
            catch
            {
                // Do nothing, there are probably invalid chars in the csproj
            }

            // A list that was cut short by a parse error is cached too, and TryAdd leaves in place
            // any entry added first by another caller.
            _projectPathReferences.TryAdd(projectPath, references);
            return references;
        }

        #endregion
        #region Private helpers

        private string GetDirectoryFromHintPath(string path, string projectFolder)
        {
            ProcessVariables(ref path);
            if (File.Exists(path))
            {
                return Path.GetDirectoryName(path);
            }
            else
            {
                var newPath = Path.Combine(projectFolder, path);
                if (File.Exists(newPath))
                {
                    return Path.GetDirectoryName(newPath);
                }
            }
            return string.Empty;
        }

        private void ProcessVariables(ref string text)
        {
            text = Environment.ExpandEnvironmentVariables(text);
            // $(Name) references are replaced only from environment variables, and any left
            // unreplaced then fail the File.Exists checks.
            if (text.IndexOf('$') == -1)
                return;

            var variables = Environment.GetEnvironmentVariables();
            foreach (System.Collections.DictionaryEntry de in variables)
            {
                text = text.Replace(string.Format("$({0})", de.Key), de.Value.ToString());
            }
        }

        #endregion

    }
}
