using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Garletor.Core.PluginFramework.Build
{
    /// <summary>
    /// Class responsible for generating a plug-in manifest
    /// </summary>
    public class ManifestGenerator : MarshalByRefObject
    {
        #region Events

        /// <summary>
        /// This event is raised when a message (e.g. info, warning, error) is emitted by the manifest generator
        /// </summary>
        public event EventHandler<MessageEventArgs> Message;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a list of files generated from executing this task
        /// </summary>
        public List<string> GeneratedFiles
        {
            get
            {
                return _generatedFiles;
            }
        }

        /// <summary>
        /// Gets the plug-in assembly info
        /// </summary>
        public PluginAssemblyInfo PluginAssemblyInfo
        {
            get; private set;
        }

        #endregion

        #region Plug-in Manifest Generation

        /// <summary>
        /// Generates the plug-in manifest (and corresponding message file if a plug-in resx file has been provided)
        /// </summary>
        /// <param name="assemblyFilePath">the path to the assembly file to read</param>
        /// <param name="projectSourceDirectory">the location of the project sources</param>
        /// <param name="pluginResxFilePath">the path to the resx file containing plug-in;
        /// may be null</param>
        /// <returns>True if the generation succeeds; false otherwise</returns>
        public bool GenerateManifest(string assemblyFilePath, string projectSourceDirectory, string pluginResxFilePath)
        {
            // generate plug-in info
            var reflector = new PluginAssemblyReflector(assemblyFilePath, projectSourceDirectory);
            // Reflector messages go straight to this generator's Message event, so callers see
            // them as coming from this generator.
            reflector.Message += new EventHandler<MessageEventArgs>(OnMessage);
            PluginAssemblyInfo = reflector.Reflect();
            // Success depends on the reflector's error count, not on its return value. After
            // errors PluginAssemblyInfo may be incomplete, and nothing is written.
            if (reflector.ErrorMessageCount > 0)
            {
                return false;
            }

            // create the plugins directory
            Directory.CreateDirectory(Util.GetPluginsDirectory(PluginAssemblyInfo));

            // write manifest
            var writer = new PluginManifestWriter(PluginAssemblyInfo);
            writer.Message += OnMessage;
            string manifestFilePath = Util.GetManifestFilePath(PluginAssemblyInfo);
            // Reported as Info with an empty error code, so the task logs it as a plain message.
            OnMessage(this, new MessageEventArgs(MessageLevel.Info, "", "  --> " + manifestFilePath));

            writer.WriteManifest(manifestFilePath);
            // Recorded before the error check, so the list can name a manifest that failed
            // part-way.
            _generatedFiles.Add(manifestFilePath);
            if (writer.ErrorMessageCount > 0)
            {
                return false;
            }

            // generate the localized resource file if the plug-in is for Silverlight
            if (PluginAssemblyInfo.IsSilverlight)
            {
                var generator = new SilverlightResourceWriter(PluginAssemblyInfo, projectSourceDirectory);
                // This writer's messages are not subscribed, and its errors are not checked. Its
                // output files are not added to GeneratedFiles.
                generator.WriteResources();
            }
            else if (pluginResxFilePath != null) // generate the localized resource files if the plug-in is not for Silverlight and has a resx file
            {
                var resourceWriter = new PluginResourceWriter(pluginResxFilePath, PluginAssemblyInfo);
                resourceWriter.Message += OnMessage;
                resourceWriter.WriteResources();
                if (resourceWriter.ErrorMessageCount > 0)
                {
                    return false;
                }
                // Added only after the resource writer reports no errors.
                _generatedFiles.Add(resourceWriter.NeutralResourcesFile);
                _generatedFiles.AddRange(resourceWriter.LocalizedResourcesFiles);
            }

            // _errors is never incremented here, so reaching this line always returns true.
            return _errors == 0;
        }

        /// <summary>
        /// Re-raises with this generator as sender, so handlers can't tell which inner component
        /// produced a message.
        /// </summary>
        void OnMessage(object sender, MessageEventArgs e)
        {
            if (Message != null)
            {
                Message(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Never cleared, so calling GenerateManifest again on the same instance keeps adding to
        /// the same list.
        /// </summary>
        private List<string> _generatedFiles = new List<string>();
        private int _errors;
    }

    /// <summary>
    /// Represents an exception encountered while generating the manifest
    /// </summary>
    public class ManifestGeneratorException : Exception
    {
        /// <summary>
        /// Constructs a new instance
        /// </summary>
        /// <param name="message">the message text</param>
        public ManifestGeneratorException(string message)
            : base(message)
        {
        }
    }

}
