/*
 * Contract for the name and version attached to telemetry sessions.
 */
namespace Garletor.Desktop.Telemetry.Interfaces
{
    interface IAssemblyInfoProvider
    {
        string AssemblyName { get; }

        string AssemblyVersion { get; }
    }
}
