/*
 * States a plugin can be in; Default is the first value, zero.
 */
namespace Garletor.AppStoreIntegration
{
    public enum PluginState
    {
        Default,
        Installed,
        Downloaded,
        Updated,
        Deleted,
        Duplicated
    }
}
