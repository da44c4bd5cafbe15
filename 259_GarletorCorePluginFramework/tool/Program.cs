using System;
using System.IO;
using Garletor.Core.PluginFramework.Build;

namespace Garletor.Core.PluginFramework.ManifestTool
{
    /// <summary>
    /// Writes the manifest of a built plug-in assembly into the Plugins folder beside it, through
    /// the manifest generator, when the assembly declares extensions; an assembly without
    /// extensions gets none.
    /// usage: ManifestTool ASSEMBLY PROJECT-FOLDER [PLUGIN-RESX]
    /// Messages are written in the form MSBuild reads; the exit code is 1 when an error occurred.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Garletor.Core.PluginFramework.ManifestTool ASSEMBLY PROJECT-FOLDER [PLUGIN-RESX]");
                return 2;
            }

            string assemblyFilePath = Path.GetFullPath(args[0]);
            string projectDirectory = args[1];
            string pluginResxFilePath = args.Length > 2 && args[2].Length > 0 ? Path.GetFullPath(args[2]) : null;

            var reflector = new PluginAssemblyReflector(assemblyFilePath, projectDirectory);
            reflector.Message += WriteMessage;
            PluginAssemblyInfo info = reflector.Reflect();
            if (reflector.ErrorMessageCount > 0 || info == null)
            {
                return 1;
            }

            if (info.Extensions.Count == 0)
            {
                return 0;
            }

            var generator = new ManifestGenerator();
            generator.Message += WriteMessage;
            return generator.GenerateManifest(assemblyFilePath, projectDirectory, pluginResxFilePath) ? 0 : 1;
        }

        private static void WriteMessage(object sender, MessageEventArgs e)
        {
            if (e.Level == MessageLevel.Info)
            {
                Console.WriteLine(e.Message);
                return;
            }

            string origin = string.IsNullOrEmpty(e.File)
                ? "ManifestTool"
                : e.LineNumber > 0 ? string.Format("{0}({1},{2})", e.File, e.LineNumber, Math.Max(e.ColumnNumber, 1)) : e.File;
            Console.WriteLine("{0} : {1} {2}: {3}", origin, e.Level == MessageLevel.Error ? "error" : "warning",
                string.IsNullOrEmpty(e.ErrorCode) ? "PFE000" : e.ErrorCode, e.Message);
        }
    }
}
