/*
 * Three base locations for plugins: roaming, local and program data.
 */
namespace Garletor.AppStoreIntegration
{
    public enum PluginDirectory
    {
        Roaming,
        Local,
        ProgramData,
    }
}
