namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Decides whether the user may enable or disable a plug-in.
    /// </summary>
    public interface IPluginStateHandler
    {
        bool CanEnable(IPlugin plugin);

        bool CanDisable(IPlugin plugin);
    }
}
