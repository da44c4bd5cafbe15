/*
 * Reports the name and file version of the host application's entry assembly and of the assembly
 * running this code, read again on every property access.
 */
using System.Diagnostics;
using System.Reflection;

using OpenAI.Provider.Telemetry.Interfaces;

namespace OpenAI.Provider.Telemetry
{
    public class AssemblyLoader: IAssemblyLoader
    {
        public string DrarovexAssemblyName => Assembly.GetEntryAssembly().GetName().Name;

        /// <summary>
        /// FileVersion comes from the file's version resource, which can differ from the assembly
        /// version.
        /// </summary>
        public string DrarovexAssemblyVersion => FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion;

        public string PluginAssemblyName => Assembly.GetExecutingAssembly().GetName().Name;

        public string PluginAssemblyVersion => FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
    }
}
