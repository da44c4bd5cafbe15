/*
 * Deploys a built package on the local machine. It deletes the plug-in's unpacked folder and then
 * copies the package file into the packages folder, taking both locations from
 * PluginPackageHelper. Each step catches its own exceptions and reports PFE402 or PFE403, while
 * the outer handler reports PFE401.
 */
using System;
using System.IO;

using Garletor.Core.PluginFramework.PackageSupport;

namespace Garletor.Core.PluginFramework.Build
{
    internal class PluginPackageDeployer : MessagingObject
    {
        /// <summary>
        /// Deploys the plugin by:
        /// 1) Clearing the "plugin package unpacked folder".
        /// 2) Copying the plug-in package to the "plugin packages folder".
        /// </summary>
        public bool DeployPluginPackage(string fullAssemblyFilePath)
        {
            bool success = false;
            OnMessage(MessageLevel.Info, String.Empty, "Deploying plug-in package");
            try
            {
                success = ClearPluginPackageFolder(fullAssemblyFilePath);
                // The && skips the copy when clearing failed.
                success = success && CopyPluginPackageToPackagesFolder(fullAssemblyFilePath);
            }
            catch (Exception ex)
            {
                OnMessage(MessageLevel.Error, "PFE401", ex.Message);
                success = false;
            }
            return success;
        }

        private bool ClearPluginPackageFolder(string fullAssemblyFilePath)
        {
            OnMessage(MessageLevel.Info, String.Empty, "  Clearing plug-in package folder");

            try
            {
                var folder = PluginPackageHelper.MakePluginPackageUnpackedFolder(fullAssemblyFilePath);

                OnMessage(MessageLevel.Info, String.Empty, "    Checking package folder");
                OnMessage(MessageLevel.Info, String.Empty, "      --> " + folder);
                // A folder that does not exist is simply skipped, so a first deployment succeeds.
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }

                return true;
            }
            catch (Exception ex)
            {
                OnMessage(MessageLevel.Error, "PFE402", ex.Message);
                return false;
            }
        }

        private bool CopyPluginPackageToPackagesFolder(string fullAssemblyFilePath)
        {
            OnMessage(MessageLevel.Info, String.Empty, "  Copying plug-in package folder");

            try
            {
                string sourcePackageFilePath = PluginPackageHelper.MakePackageFilePath(fullAssemblyFilePath);
                string packagesFolder = PluginPackageHelper.MakePluginPackagePackagesFolder(fullAssemblyFilePath);
                string destinationPackageFilePath = Path.Combine(packagesFolder, Path.GetFileName(sourcePackageFilePath));

                OnMessage(MessageLevel.Info, String.Empty, "    Copying plugin package");
                OnMessage(MessageLevel.Info, String.Empty, "      --> " + destinationPackageFilePath);

                // Creating an existing folder does nothing; the copy overwrites an earlier package
                // of the same name.
                Directory.CreateDirectory(packagesFolder);
                File.Copy(sourcePackageFilePath, destinationPackageFilePath, true);

                return true;
            }
            catch (Exception ex)
            {
                OnMessage(MessageLevel.Error, "PFE403", ex.Message);
                return false;
            }
        }
    }
}
