namespace Drarovex.Telemetry.Interfaces
{
    /// <summary>
    /// In AssemblyLoader, Drarovex members describe the entry assembly and Plugin members describe
    /// the executing one.
    /// </summary>
    internal interface IAssemblyLoader
    {
        string DrarovexAssemblyName { get; }

        string DrarovexAssemblyVersion { get; }

        string PluginAssemblyName { get; }

        string PluginAssemblyVersion { get; }
    }
}
