using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using Garletor.Core.PluginFramework.Build;

namespace Garletor.Core.PluginFramework.Tests
{
    /// <summary>
    /// Writes the manifest and plug-in resources of this test assembly once, with the build's
    /// manifest generator, into a Plugins folder beside it.
    /// </summary>
    internal static class TestPluginManifest
    {
        private static readonly Lazy<string> Folder = new Lazy<string>(Generate);

        public static List<MessageEventArgs> Messages { get; } = new List<MessageEventArgs>();

        public static bool Succeeded { get; private set; }

        public static string AssemblyPath
        {
            // The test runner may run a shadow copy; the build output is in the base folder.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(typeof(TestPluginManifest).Assembly.Location)); }
        }

        /// <summary>
        /// Gets the Plugins folder that holds the test assembly's manifest.
        /// </summary>
        public static string PluginsFolder
        {
            get { return Folder.Value; }
        }

        private static string Generate()
        {
            string resxFolder = Path.Combine(Path.GetTempPath(), "PluginFramework.Tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(resxFolder);
            string resxPath = Path.Combine(resxFolder, "PluginResources.resx");
            using (var writer = new ResXResourceWriter(resxPath))
            {
                writer.AddResource("TestPlugin_Name", "Test plug-in");
                writer.AddResource("Greeter_Name", "Hello greeter");
            }

            var generator = new ManifestGenerator();
            generator.Message += (sender, e) => Messages.Add(e);
            Succeeded = generator.GenerateManifest(AssemblyPath, resxFolder, resxPath);
            return Path.Combine(Path.GetDirectoryName(AssemblyPath), "Plugins");
        }
    }
}
