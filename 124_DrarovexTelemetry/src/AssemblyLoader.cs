using System.Diagnostics;
using System.Reflection;
using Drarovex.Telemetry.Interfaces;

namespace Drarovex.Telemetry
{
    /// <summary>
    /// Drarovex members read the process entry assembly and Plugin members read this assembly. Both
    /// versions are file versions, not assembly versions.
    /// </summary>
    public class AssemblyLoader : IAssemblyLoader
    {
        public string DrarovexAssemblyName => Assembly.GetEntryAssembly().GetName().Name;

        public string DrarovexAssemblyVersion => FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion;

        public string PluginAssemblyName => Assembly.GetExecutingAssembly().GetName().Name;

        public string PluginAssemblyVersion => FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
    }
}
