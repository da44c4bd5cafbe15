using System;
using System.IO;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Plugins;
using Garletor.MultiTerm.Convert.Wizard;

namespace Garletor.MultiTerm.Tests.Convert
{
    /// <summary>
    /// The conversion program as its host sets it up, once a process: the plug-ins found by the
    /// plug-in manager beside the assemblies, and the Main object over them. (Each plug-in and
    /// Main load their strings once a process, so they are made once and shared.)
    /// </summary>
    internal static class ConvertHost
    {
        private static readonly Lazy<Main> main = new Lazy<Main>(() => new Main(Plugins));
        private static readonly Lazy<PluginCollection> plugins = new Lazy<PluginCollection>(() =>
            new PluginManager
            {
                PluginsFolder = AppDomain.CurrentDomain.BaseDirectory,
                FilterInterfaceNames = new[] { typeof(IOtherToMtiX).FullName },
            }[typeof(IOtherToMtiX).FullName]);

        public static PluginCollection Plugins => plugins.Value;

        public static Main Main => main.Value;

        /// <summary>The wizard's window the pages are shown in (it loads its strings once a process, so it is made once).</summary>
        public static WizardController Wizard => wizard.Value;

        private static readonly Lazy<WizardController> wizard = new Lazy<WizardController>(() => new WizardController());

        public static T Plugin<T>() where T : class, IPlugin
        {
            foreach (IPlugin plugin in Plugins)
            {
                if (plugin is T found)
                    return found;
            }
            throw new InvalidOperationException(typeof(T).Name + " was not loaded");
        }

        /// <summary>
        /// A definition as the wizard fills it (plug-in chosen, then the files of the input page):
        /// output, termbase definition and log beside the input, in a new folder.
        /// </summary>
        public static ConversionDefinition Definition(IConversionPlugin plugin, string inputName, string inputContent)
        {
            var folder = Path.Combine(Path.GetTempPath(), "convert-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var input = Path.Combine(folder, inputName);
            File.WriteAllText(input, inputContent);
            var definition = new ConversionDefinition { ConversionPlugins = Plugins };
            definition.ConversionPlugin = plugin;
            definition.InputFileName = input;
            definition.OutputFileName = Path.ChangeExtension(input, ".mtf.xml");
            definition.DefinitionFileName = Path.ChangeExtension(input, ".xdt");
            definition.LogFileName = Path.ChangeExtension(input, ".log");
            return definition;
        }
    }
}
