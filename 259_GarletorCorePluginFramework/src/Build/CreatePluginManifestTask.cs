using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Garletor.Core.PluginFramework.Build;

namespace Garletor.Core.PluginFramework.Build
{
    /// <summary>
    /// MSBuild task for generating plug-in manifests
    /// </summary>
    public class CreatePluginManifestTask : Task
    {
        #region Nested DLLImport for .NET desktop strong name verification
        /// <summary>
        /// Declares the desktop strong-name check from mscoree.dll, so the task depends on the .NET
        /// Framework runtime being loadable in the build process. CharSet.Unicode marshals the path
        /// as a wide string, matching the native parameter.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("mscoree.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern bool StrongNameSignatureVerificationEx(string wszFilePath, bool fForceVerification, ref bool pfWasVerified);
        #endregion
        #region Properties
        /// <summary>
        /// Gets the project directory containing the assembly from which to generate the plug-in manifest file.
        /// </summary>
        [Required]
        public string ProjectDirectory { get; set; }

        /// <summary>
        /// Gets the path to the plug-in assembly from which to generate the plug-in manifest file.
        /// </summary>
        [Required]
        public string AssemblyFilePath { get; set; }
        
        /// <summary>
        /// Gets the referenced files which are copied locally alongside the plug-in assembly.
        /// </summary>
        public ITaskItem[] ReferenceCopyLocalPaths { get; set; }

        /// <summary>
        /// Gets the satellite assemblies of the references.
        /// </summary>
        public ITaskItem[] ReferenceSatellitePaths { get; set; }

        /// <summary>
        /// True to create a plug-in package
        /// </summary>
        public bool CreatePluginPackage { get; set; }

        /// <summary>
        /// True to deploy the created plug-in package to the contextual plug-in store.
        /// Default is true.
        /// Set to false for deployment using the plug-in package manager.
        /// </summary>
        public bool DeployPluginPackage { get; set; }

        /// <summary>
        /// Gets the path to the .NET resource file to process (only applicable for desktop targets).
        /// </summary>
        public string PluginResxFilePath { get; set; }
        #endregion

        #region Execution
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public CreatePluginManifestTask()
        {
            // Deployment is opt-out: a package that gets built is also deployed unless the project
            // sets this to false.
            DeployPluginPackage = true;
        }

        /// <summary>
        /// Executes the task
        /// </summary>
        /// <returns>True if successful; false otherwise</returns>
        public override sealed bool Execute()
        {
            // MSBuild leaves optional item parameters null when the project supplies none. Empty
            // arrays let the package step call Select without a null check.
            ReferenceCopyLocalPaths = ReferenceCopyLocalPaths ?? new ITaskItem[0];
            ReferenceSatellitePaths = ReferenceSatellitePaths ?? new ITaskItem[0];

            // Checked before the strong-name call so a missing file reports PFE100 instead of a
            // signature failure.
            if (!File.Exists(AssemblyFilePath))
            {
                LogErrorEvent("PFE100", String.Format("Could not find target assembly '{0}'.", AssemblyFilePath));
                return false;
            }

            bool wasVerified = false;
            // fForceVerification is false, so the runtime may skip the check when verification is
            // disabled for the assembly; wasVerified reports whether it really ran. Only the
            // return value decides whether the build continues.
            if (!StrongNameSignatureVerificationEx(AssemblyFilePath, false, ref wasVerified))
            {
                LogErrorEvent("PFE110", String.Format("The assembly {0} has not been signed. Please ensure that you sign and strong name your assemblies.", AssemblyFilePath));
                return false;
            }
            // Declared outside the try so the package step can read the results. On any exception
            // the method returns before they are used.
            bool success = true;
            PluginAssemblyInfo info;
            List<string> generatedFiles = null;
           
            try
            {
                // if the assembly is strongly named we can continue
                success = GenerateManifest(out info, out generatedFiles);
                
            }
            catch (ManifestGeneratorException ex)
            {
                // Generator exceptions carry a user-facing text, so only the message is logged.
                // Any other exception logs the full ToString, stack trace included, under PFE103.
                LogErrorEvent("PFE102", ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                LogErrorEvent("PFE103", ex.ToString());
                return false;
            }

            // Each later step runs only if every earlier step succeeded. Deploying also requires
            // that a package was created in this run, whatever DeployPluginPackage says.
            if (success && CreatePluginPackage)
            {
                success = GeneratePluginPackage(info, generatedFiles);
            }

            if (success && CreatePluginPackage && DeployPluginPackage)
            {
                success = DoDeployPluginPackage();
            }

            return success;

           
        }

        /// <summary>
        /// Gets the full path to the plug-in assembly
        /// </summary>
        private string FullAssemblyFilePath
        {
            // Resolved against the process working directory, not ProjectDirectory, so a relative
            // AssemblyFilePath depends on where MSBuild runs.
            get { return Path.GetFullPath(AssemblyFilePath); }
        }

        /// <summary>
        /// Generates the plug-in manifest
        /// </summary>
        private bool GenerateManifest(out PluginAssemblyInfo assemblyInfo, out List<string> generatedFiles)
        {
            LogInformationEvent("Generating plug-in manifest");
            bool success = true;

            var generator = new ManifestGenerator();
            generator.Message += OnMessageGenerator;

            // Errors reported during generation reach the build log through OnMessageGenerator
            // before this returns. The out values are still assigned when generation returns
            // false.
            success = generator.GenerateManifest(FullAssemblyFilePath, ProjectDirectory, PluginResxFilePath);
            generatedFiles = generator.GeneratedFiles;
            assemblyInfo = generator.PluginAssemblyInfo;

            return success;
        }

        /// <summary>
        /// Handles a message event produced by the plug-in generator.
        /// </summary>
        /// <param name="sender">the object which sent the message</param>
        /// <param name="e">the message event arguments</param>
        private void OnMessageGenerator(object sender, MessageEventArgs e)
        {
            // Info and any other level log as normal-importance messages without error code or
            // source location.
            switch (e.Level)
            {
                case MessageLevel.Error:
                    LogErrorEvent(e.ErrorCode, e.Message, e.File, e.LineNumber, e.ColumnNumber, e.EndLineNumber, e.EndColumnNumber);
                    break;
                case MessageLevel.Warning:
                    LogWarningEvent(e.ErrorCode, e.Message, e.File, e.LineNumber, e.ColumnNumber, e.EndLineNumber, e.EndColumnNumber);
                    break;
                default:
                    LogInformationEvent(e.Message);
                    break;
            }
        }

        /// <summary>
        /// Generates the plug-in package
        /// </summary>
        private bool GeneratePluginPackage(PluginAssemblyInfo assemblyInfo, IEnumerable<string> generatedFiles)
        {
            var packageCreator = new PluginPackageCreator();
            packageCreator.Message += OnMessageGenerator;
            // Item specs may be relative to the project, so each is combined with ProjectDirectory
            // and made absolute. An already rooted item spec passes through Path.Combine
            // unchanged.
            return packageCreator.CreatePluginPackage(FullAssemblyFilePath, ProjectDirectory, assemblyInfo,
                ReferenceCopyLocalPaths.Select(taskItem => Path.GetFullPath(Path.Combine(ProjectDirectory, taskItem.ItemSpec))),
                ReferenceSatellitePaths.Select(taskItem => Path.GetFullPath(Path.Combine(ProjectDirectory, taskItem.ItemSpec))),
                generatedFiles);
        }

        /// <summary>
        /// Deploys the plug-in package
        /// </summary>
        private bool DoDeployPluginPackage()
        {
            var deployer = new PluginPackageDeployer();
            deployer.Message += OnMessageGenerator;
            return deployer.DeployPluginPackage(FullAssemblyFilePath);
        }
        #endregion

        #region Logging
        /// <summary>
        /// Logs a build error event
        /// </summary>
        /// <param name="errorCode">the error code</param>
        /// <param name="message">the message text</param>
        /// <param name="file">the file in which the error occurred</param>
        /// <param name="lineNumber">the line number at which the error occurred in the file</param>
        /// <param name="columnNumber">the column number at which the error occurred in the file</param>
        /// <param name="endLineNumber">the end line number at which the error occurred in the file</param>
        /// <param name="endColumnNumber">the end column number at which the error occurred in the file</param>
        private void LogErrorEvent(string errorCode, string message, string file = "", int lineNumber = -1, int columnNumber = -1, int endLineNumber = -1, int endColumnNumber = -1)
        {
            // Sender name and help keyword are fixed. File defaults to an empty string and
            // positions to -1 when a message has no source location.
            var errorEventArgs = new BuildErrorEventArgs(null, errorCode, file, lineNumber, columnNumber,
                endLineNumber, endColumnNumber, message, String.Empty, "CreatePluginManifestTask");
            BuildEngine.LogErrorEvent(errorEventArgs);
        }

        /// <summary>
        /// Logs a build warning event
        /// </summary>
        /// <param name="errorCode">the error code</param>
        /// <param name="message">the message text</param>
        /// <param name="file">the file path</param>
        /// <param name="lineNumber">the line number at which the error occurred in the file</param>
        /// <param name="columnNumber">the column number at which the error occurred in the file</param>
        /// <param name="endLineNumber">the end line number at which the error occurred in the file</param>
        /// <param name="endColumnNumber">the end column number at which the error occurred in the file</param>
        private void LogWarningEvent(string errorCode, string message, string file = "", int lineNumber = -1, int columnNumber = -1, int endLineNumber = -1, int endColumnNumber = -1)
        {
            var warningEventArgs = new BuildWarningEventArgs(null, errorCode, file, lineNumber, columnNumber,
                endLineNumber, endColumnNumber, message, String.Empty, "CreatePluginManifestTask");
            BuildEngine.LogWarningEvent(warningEventArgs);
        }

        /// <summary>
        /// Logs a build information event
        /// </summary>
        /// <param name="message">the message text</param>
        private void LogInformationEvent(string message)
        {
            var messageEventArgs = new BuildMessageEventArgs(message, null, "CreatePluginManifestTask", MessageImportance.Normal);
            BuildEngine.LogMessageEvent(messageEventArgs);
        }
        #endregion

       
    }
}
