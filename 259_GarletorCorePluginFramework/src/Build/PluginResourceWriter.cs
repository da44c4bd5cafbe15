/*
 * Checks a plug-in .resx file, then compiles it and each localized sibling into .resources files
 * in the folder given by Util.GetPluginsDirectory. ResGen.exe from a registered Windows SDK is
 * used when found; otherwise the file is compiled with ResXResourceReader and ResourceWriter.
 * NeutralResourcesFile and LocalizedResourcesFiles are read after WriteResources and stay null
 * until it passes the check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

using System.Diagnostics;

using System.Resources;


namespace Garletor.Core.PluginFramework.Build
{
    internal class PluginResourceWriter : MessagingObject
    {
        #region Error codes

        private static class ErrorCodes
        {
            public const string CannotLoadResxFile = "PFE100";
        }

        #endregion

        private string _pluginResxFilePath;
        private PluginAssemblyInfo _assemblyInfo;

        string _neutralResourcesFile;
        List<string> _localizedResourcesFiles;

        private string _resGenExePath;

        public PluginResourceWriter(string pluginResxFilePath, PluginAssemblyInfo assemblyInfo)
        {
            _pluginResxFilePath = pluginResxFilePath;
            _assemblyInfo = assemblyInfo;
        }

        public string NeutralResourcesFile
        {
            get
            {
                return _neutralResourcesFile;
            }
        }

        public IList<string> LocalizedResourcesFiles
        {
            get
            {
                return _localizedResourcesFiles;
            }
        }

        /// <summary>
        /// Building a ResXResourceSet parses the whole file, so a malformed .resx is reported as
        /// PFE100 before anything is compiled.
        /// </summary>
        public bool WriteResources()
        {

            // First check if the resx file is OK
            try
            {
                ResXResourceSet resxTest = new ResXResourceSet(_pluginResxFilePath);
            }
            catch (Exception ex)
            {
                OnMessage(MessageLevel.Error, ErrorCodes.CannotLoadResxFile, String.Format("Failed to load plug-in resx file '{0}': {1}", _pluginResxFilePath, ex.Message));
                return false;
            }

            CompileResources();

            return true;

        }

        /// <summary>
        /// Switches the process-wide current directory to the .resx folder while compiling; the
        /// finally block restores it even when compilation throws.
        /// </summary>
        bool CompileResources()
        {
            string oldCurrentDirectory = System.Environment.CurrentDirectory;
            try
            {
                OnMessage(MessageLevel.Info, String.Empty, "Compiling plug-in resources");
                System.Environment.CurrentDirectory = Path.GetDirectoryName(_pluginResxFilePath);

                string resxFileFolder = Path.GetDirectoryName(_pluginResxFilePath);

                // Always build a neutral resources file (for the default UI culture).
                _neutralResourcesFile = CompileResourceFile(_pluginResxFilePath, true);

                // Find all other localized resources
                string resxBaseFileName = Path.GetFileNameWithoutExtension(_pluginResxFilePath);
                string resxExtension = Path.GetExtension(_pluginResxFilePath);
                // For Strings.resx the pattern is Strings.*.resx, matching files such as
                // Strings.de.resx or Strings.fr-FR.resx.
                string resxFileNamePattern = resxBaseFileName + ".*" + resxExtension;

                _localizedResourcesFiles = new List<string>();
                foreach (string localizedResxFilePath in Directory.GetFiles(resxFileFolder, resxFileNamePattern))
                {
                    _localizedResourcesFiles.Add(CompileResourceFile(localizedResxFilePath, false));
                }
            }
            finally
            {
                System.Environment.CurrentDirectory = oldCurrentDirectory;
            }

            return true;
        }

        /// <summary>
        /// Looked up once and cached; an empty string means the lookup ran and found nothing, so
        /// the registry is not queried again. It reads CurrentInstallFolder under the SDK key and
        /// expects bin\ResGen.exe there.
        /// </summary>
        string ResGenExePath
        {
            get
            {
                if (_resGenExePath != null)
                {
                    return _resGenExePath;
                }

                _resGenExePath = "";

                using (RegistryKey locateResGenKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SDKs\Windows", false))
                {
                    if (locateResGenKey != null)
                    {
                        string installationFolder = locateResGenKey.GetValue("CurrentInstallFolder") as string;
                        if (installationFolder != null)
                        {
                            string resGenExePath = Path.Combine(installationFolder, "bin\\ResGen.exe");
                            if (File.Exists(resGenExePath))
                            {
                                _resGenExePath = resGenExePath;
                            }
                        }
                    }
                }
                return _resGenExePath;
            }
        }

        /// <summary>
        /// /useSourcePath makes ResGen resolve relative paths in the .resx against the .resx
        /// folder. A non-zero exit code is reported as an error using stderr, or a generic text if
        /// stderr is empty; the target path is returned either way.
        /// </summary>
        private string CompileResourceFile(string resxFilePath, bool isNeutral)
        {
            string resourcesFilePath = MakeTargetResourceFilePath(resxFilePath, isNeutral);

            // Where no Windows SDK has ResGen.exe, the resource manager classes compile the file.
            if (String.IsNullOrEmpty(this.ResGenExePath))
            {
                return CompileResourceFile_Original(resxFilePath, isNeutral);
            }

            OnMessage(MessageLevel.Info, String.Empty, " -- (ResGen.exe) --> " + resourcesFilePath);

            string resGenExeFileName = this.ResGenExePath;
            string arguments = String.Format("/useSourcePath \"{0}\" \"{1}\"", resxFilePath, resourcesFilePath);

            Process resGenProcess = new Process();

            resGenProcess.StartInfo.FileName = resGenExeFileName;
            resGenProcess.StartInfo.Arguments = arguments;
            resGenProcess.StartInfo.UseShellExecute = false;
            resGenProcess.StartInfo.CreateNoWindow = true;
            resGenProcess.StartInfo.RedirectStandardOutput = true;
            resGenProcess.StartInfo.RedirectStandardError = true;
            System.Text.StringBuilder resGenErrorBuilder = new System.Text.StringBuilder();
            // Collects stderr line by line; null Data marks the end of the stream.
            resGenProcess.ErrorDataReceived += delegate(object sender, DataReceivedEventArgs e) { if (e.Data != null) resGenErrorBuilder.AppendLine(e.Data); };
            resGenProcess.Start();
            // Error output is read asynchronously and standard output is drained before waiting,
            // so neither pipe can fill up and block ResGen.
            resGenProcess.BeginErrorReadLine();
            string resGenOutput = resGenProcess.StandardOutput.ReadToEnd();
            resGenProcess.WaitForExit();

            string resGenError = resGenErrorBuilder.ToString();

            if (resGenProcess.ExitCode != 0) // non-zero indicated failure
            {
                if (String.IsNullOrEmpty(resGenError))
                {
                    resGenError = String.Format("ResGen.exe failed to compile '{0}'", resxFilePath);
                }
                OnMessage(MessageLevel.Error, String.Empty, resGenError);
            }
            else
            {
                OnMessage(MessageLevel.Info, String.Empty, resGenOutput);
            }

            return resourcesFilePath;
        }

        // Don't remove this unless we replace it by something else. It shows how to compile a resource file using
        // the resource manager classes
        private string CompileResourceFile_Original(string resxFilePath, bool isNeutral)
        {
            // BasePath lets file references inside the .resx resolve relative to its own folder;
            // every entry is copied, and disposing the writer produces the .resources file.
            string resourcesFilePath = MakeTargetResourceFilePath(resxFilePath, isNeutral);

            OnMessage(MessageLevel.Info, String.Empty, " --> " + resourcesFilePath);

            using (ResXResourceReader resxReader = new ResXResourceReader(resxFilePath) { BasePath = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(resxFilePath)) })
            {
                using (ResourceWriter resourceWriter = new ResourceWriter(resourcesFilePath))
                {
                    IDictionaryEnumerator enumerator = resxReader.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        string resourceName = (string)enumerator.Key;
                        Object resourceValue = enumerator.Value;
                        resourceWriter.AddResource(resourceName, resourceValue);
                    }
                }
            }

            return resourcesFilePath;
        }


        /// <summary>
        /// Neutral output is &lt;assembly&gt;.plugin.resources; localized output inserts the
        /// culture, so Plugin.de.resx for My.Plugin.dll gives My.Plugin.plugin.de.resources.
        /// </summary>
        private string MakeTargetResourceFilePath(string resxFilePath, bool isNeutral)
        {
            string assemblyName = System.IO.Path.GetFileNameWithoutExtension(_assemblyInfo.AssemblyFilePath);
            string resourcesFolder = Util.GetPluginsDirectory(_assemblyInfo);
            {
                if (isNeutral)
                {
                    return Path.Combine(resourcesFolder, String.Format("{0}.plugin.resources", assemblyName));
                }
                else
                {
                    // The file name will be like <AssemblyName>.language.resx, so we want to extract the language
                    int lastDot = resxFilePath.LastIndexOf('.', resxFilePath.Length - 1);
                    // The culture is the text between the last two dots of the full path, e.g.
                    // C:\src\Plugin.fr-FR.resx gives fr-FR.
                    int prevLastDot = resxFilePath.LastIndexOf('.', lastDot - 1);
                    string language = resxFilePath.Substring(prevLastDot + 1, lastDot - prevLastDot - 1);
                    return Path.Combine(resourcesFolder, String.Format("{0}.plugin.{1}.resources", assemblyName, language));
                }
            }
        }
    }
}
