using System.IO;

namespace Garletor.Core.PluginFramework.Build
{
    /// <summary>
    /// Copies each file in the project's PluginResources folder to the plugins directory under the
    /// assembly name. For example, bin/Foo.dll gives bin/SilverlightPlugins/Foo for Silverlight.
    /// </summary>
    internal class SilverlightResourceWriter
    {
        /// <summary>
        /// New for SL4: Copies resources to the Silverlight output directory
        /// for each project that contains embedded plugin resources.
        /// </summary>
        private PluginAssemblyInfo _assemblyInfo;
        private string _projectSourceDirectory;

        public SilverlightResourceWriter(PluginAssemblyInfo assemblyInfo, string projectSourceDirectory)
        {
            _assemblyInfo = assemblyInfo;
            _projectSourceDirectory = projectSourceDirectory;
        }

        public void WriteResources()
        {
            string pluginsDirectory = Util.GetPluginsDirectory(_assemblyInfo);
            string projectName = Path.GetFileNameWithoutExtension(_assemblyInfo.AssemblyFilePath);
                                                
            string resourcesSourceDirectory = Path.Combine(_projectSourceDirectory, "PluginResources");
            string resourcesTargetDirectory = Path.Combine(pluginsDirectory, projectName);

            Directory.CreateDirectory(resourcesTargetDirectory);
            // Only top-level files are copied. Directory.GetFiles throws if PluginResources does
            // not exist.
            foreach (var sourceFile in Directory.GetFiles(resourcesSourceDirectory))
            {
                var targetFile = Path.Combine(resourcesTargetDirectory, Path.GetFileName(sourceFile));
                // Copies from earlier builds are overwritten.
                File.Copy(sourceFile, targetFile, true);

                // File could be read-only if this is a TFS workspace from binary build. Need to make sure the file is set to Normal.
                File.SetAttributes(targetFile, FileAttributes.Normal);                
            }
        }
    }
}
