/*
 * Builds the plug-in package file next to the assembly. It gathers every file into a fresh
 * temporary folder, adds each top-level file as a part and each subfolder as a folder, then saves.
 * The package manifest read from the project directory supplies extra files to include. Any
 * exception is reported as PFE301, the temporary folder is removed, and false is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Garletor.Core.PluginFramework.PackageSupport;

namespace Garletor.Core.PluginFramework.Build
{
    internal class PluginPackageCreator : MessagingObject
    {
        /// <summary>
        /// generatedFiles are copied flat beside the assembly; the package path comes from
        /// PluginPackageHelper.
        /// </summary>
        public bool CreatePluginPackage(string fullAssemblyFilePath, string projectDirectory, PluginAssemblyInfo assemblyInfo,
                                        IEnumerable<string> referenceCopyLocalPaths,
                                        IEnumerable<string> referenceSatellitePaths,
								        IEnumerable<string> generatedFiles)
        {
            OnMessage(MessageLevel.Info, String.Empty, "Creating plug-in package");

            // A new GUID per call keeps each build's staging folder separate.
            var tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                string packageFilePath = PluginPackageHelper.MakePackageFilePath(fullAssemblyFilePath);
                OnMessage(MessageLevel.Info, String.Empty, "  Creating package");
                OnMessage(MessageLevel.Info, String.Empty, "    --> " + packageFilePath);

                // An existing package is removed so the new one starts empty.
                if (File.Exists(packageFilePath))
                {
                    File.Delete(packageFilePath);
                }

                using (var package = new PluginPackage(packageFilePath, FileAccess.ReadWrite))
                {
                    // Loads the package manifest. It may throw so user needs a proper informative message.
                    // 1. the file does no exits.
                    // 2. the file is not a valid package manifest file.
                    var manifestFilePath = Path.Combine(projectDirectory, "pluginpackage.manifest.xml");
                    // Checked up front so the error names the expected path.
                    if (!File.Exists(manifestFilePath))
                    {
                        throw new FileNotFoundException("Could not find plug-in package manifest file: " + manifestFilePath,
                                                        manifestFilePath);
                    }

                    package.PackageManifest = new PackageManifest(manifestFilePath);

                    Directory.CreateDirectory(tempFolder);

                    OnMessage(MessageLevel.Info, String.Empty, "  Copying package files");
                    // Additional files named by the manifest are resolved against the assembly's
                    // output folder.
                    CreateFileList(fullAssemblyFilePath, generatedFiles, tempFolder, package.PackageManifest.AdditionalFiles);
                    // Only top-level files become parts with an empty path; culture subfolders and
                    // other directories go in whole under their own folder name.
                    foreach (string file in Directory.EnumerateFiles(tempFolder, "*.*"))
                    {
                        package.AddPart(file, "");
                    }

                    foreach (string directory in Directory.EnumerateDirectories(tempFolder, "*.*"))
                    {
                        package.AddFolder(directory, new DirectoryInfo(directory).Name, true);
                    }

                    package.Save();
                }

                return true;
            }
            catch (Exception ex)
            {
                OnMessage(MessageLevel.Error, "PFE301", ex.Message);
                // If the failure came before the staging folder was created, this delete fails and
                // only the warning is reported.
                try
                {
                    Directory.Delete(tempFolder, true);
                }
                catch
                {
                    OnMessage(MessageLevel.Warning, String.Empty, String.Format("Cannot delete the folder {0}", tempFolder));
                }
                return false;
            }
        }

        /// <summary>
        /// Copies in order: the main assembly, satellite assemblies keeping their culture
        /// subfolder, generated files flattened to their file names, then additional files keeping
        /// their relative paths. Returns the destination paths.
        /// </summary>
        private IEnumerable<String> CreateFileList(string fullAssemblyFilePath, IEnumerable<String> pluginFiles,
                                        string tempFolder, IEnumerable<String> additionalFiles)
        {
            List<String> copiedFiles = new List<String>();

            var assemblyFolder = Path.GetDirectoryName(fullAssemblyFilePath);

            // Copy the plugin main assembly
            CopyFile(fullAssemblyFilePath, Path.Combine(tempFolder, Path.GetFileName(fullAssemblyFilePath)), copiedFiles);

            // Copy satellite files
            foreach (string satelliteAssembly in FindSatelliteAssemblies(fullAssemblyFilePath))
            {
                // With assembly folder C:\out and satellite C:\out\de\My.resources.dll, this
                // yields de\My.resources.dll; the +1 skips the separator.
                var relativePath = satelliteAssembly.Substring(assemblyFolder.Length + 1);
                CopyFile(satelliteAssembly, Path.Combine(tempFolder, relativePath), copiedFiles);
            }

            // Copy the xml files
            foreach (string pluginFile in pluginFiles)
            {
                // Two generated files with the same name map to one destination, and the second
                // File.Copy throws, failing the package.
                CopyFile(pluginFile, Path.Combine(tempFolder, Path.GetFileName(pluginFile)), copiedFiles);
            }

            // Copy the additional files
            foreach (var additionalFile in additionalFiles)
            {
                var filePath = Path.Combine(assemblyFolder, additionalFile);
                // A missing additional file only produces a warning and is left out.
                if (File.Exists(filePath))
                {
                    CopyFile(filePath, Path.Combine(tempFolder, additionalFile), copiedFiles);
                }
                else
                {
                    OnMessage(MessageLevel.Warning, String.Empty, String.Format("File {0} was not found in the output folder.", filePath));
                }
            }

            return copiedFiles;
        }

        /// <summary>
        /// Looks only in immediate subfolders of the assembly folder for &lt;assembly
        /// name&gt;.resources.dll, e.g. de\My.Plugin.resources.dll.
        /// </summary>
        private IEnumerable<string> FindSatelliteAssemblies(string assemblyFilePath)
        {
            var results = new List<string>();
            var assemblyFolder = Path.GetDirectoryName(assemblyFilePath);
            foreach (var subDirectory in Directory.GetDirectories(assemblyFolder))
            {
                var satelliteFilePath = Path.Combine(subDirectory, Path.GetFileNameWithoutExtension(assemblyFilePath) + ".resources.dll");
                if (File.Exists(satelliteFilePath))
                {
                    results.Add(satelliteFilePath);
                }
            }

            return results;
        }

        /// <summary>
        /// Creates the destination folder first; File.Copy does not overwrite, so an existing
        /// destination throws.
        /// </summary>
        void CopyFile(string from, string to, List<String> copiedFiles)
        {
            OnMessage(MessageLevel.Info, String.Empty, "    --> " + from);
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(from, to);

            copiedFiles.Add(to);
        }
    }
}
