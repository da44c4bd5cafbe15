using System;
using System.IO;
using System.Reflection;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// A projects provider over a fresh folder, opened through the API's own Application as the program opens it
    /// (its constructor is the program's factory's to call, so it is reached by reflection here).
    /// </summary>
    internal sealed class ProjectApi : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ProjectApiTests", Guid.NewGuid().ToString("N"));

        public static readonly Language English = new Language("en-US");
        public static readonly Language German = new Language("de-DE");

        /// <summary>
        /// The automation starts the platform, which looks for the program's plug-ins in the Plugins folder
        /// beside its assemblies, as an installed program has it; the test runner's copies of them have the
        /// file types' manifests only, which the test project puts beside its assemblies.
        /// </summary>
        static ProjectApi()
        {
            var plugins = Path.Combine(Path.GetDirectoryName(typeof(Garletor.Versioning.StudioVersionService).Assembly.Location), "Plugins");
            var manifests = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");
            Directory.CreateDirectory(plugins);
            if (!string.Equals(Path.GetFullPath(plugins), Path.GetFullPath(manifests)) && Directory.Exists(manifests))
            {
                foreach (var manifest in Directory.GetFiles(manifests))
                {
                    File.Copy(manifest, Path.Combine(plugins, Path.GetFileName(manifest)), true);
                }
            }
        }

        public ProjectApi()
        {
            Directory.CreateDirectory(Folder);
        }

        public string SettingsFile => Path.Combine(Folder, "ProjectApi.xml");

        public string DataFolder => Path.Combine(Folder, "Projects");

        /// <summary>A new Application over the same settings file, as a second start of the program gets.</summary>
        public IProjectsProvider Open()
        {
            var repository = new ApplicationRepository(null, SettingsFile);
            var application = (IApplication)Activator.CreateInstance(typeof(Application),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { repository }, null);
            return application.GetProjectsProvider(new ProjectsProviderInfo { LocalDataFolder = DataFolder, UserId = "translator" });
        }

        public string WriteFile(string name, string text)
        {
            var path = Path.Combine(Folder, "in", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        public string ProjectFile(string name) => Path.Combine(Folder, name, name + ".sdlproj");

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
